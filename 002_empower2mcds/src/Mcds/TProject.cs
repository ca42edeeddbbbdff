/*
 * Builds an in-memory tree of projects from backslash-separated path strings and walks it to
 * export injections into a matching directory tree. BuildTree splits each path and descends
 * through existing children by name, creating missing nodes, and each node stores the segments
 * from the root down to itself. Find walks the same tree by segment names. Process opens a session
 * for a node's joined path and fetches either all injections or each requested id, retrying each
 * fetch. It hands every result to TInjection.Process and recurses into the children only when no
 * ids were given, returning the largest exit code seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MillenniumToolkit;

namespace empower2mcds.Mcds
{
    class TProject
    {
        /// <summary>
        /// Segments from the root down to this node, for example ["A","B"] for node B under A;
        /// Process joins them as "A\B" to open the session. The parameterless constructor leaves it
        /// empty for the root.
        /// </summary>
        private readonly List<string> Path;
        /// <summary>
        /// Gets the name of the project.
        /// </summary>
        internal string Name { get; private set; }
        /// <summary>
        /// Gets the sub projects.
        /// </summary>
        internal List<TProject> SubProjects { get; private set; }
        /// <summary>
        /// Gets the count.
        /// </summary>
        internal int Count { get; private set; }
        /// <summary>
        /// Gets a value indicating whether Empower session is logged in this project.
        /// </summary>
        internal bool IsLogged { get; private set; }
        /// <summary>
        /// Gets and sets the project.
        /// </summary>
        private Project Project { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TProject" /> class.
        /// </summary>
        internal TProject()
        {
            // Root node: empty name and path, no children yet.
            Name = "";
            SubProjects = new List<TProject>();
            Path = new List<string>();
            Count = 0;
            Project = new Project();
        }

        internal TProject Find(List<string> projectPath)
        {
            // An empty path returns a new empty node, not this instance.
            if (projectPath.Count > 0)
            {
                // The list is reversed so that the stack, built by pushing in order, pops the
                // first segment first: ["A","B"] becomes ["B","A"], the stack pops A, then B.
                var projectList = new List<string>(projectPath);
                projectList.Reverse();
                var projectStack = new Stack<string>(projectList);
                return Find(projectStack);
            }
            return new TProject();
        }

        /// <summary>
        /// Takes the first child whose name matches the popped segment and recurses while segments
        /// remain. A miss at any level, or an empty stack, yields a new node whose Name is empty.
        /// </summary>
        private TProject Find(Stack<string> projectStack)
        {
            if (projectStack.Count > 0)
            {
                var name = projectStack.Pop();
                foreach (var subProject in SubProjects)
                {
                    if (subProject.Name == name)
                    {
                        if (projectStack.Count > 0)
                        {
                            return subProject.Find(projectStack);
                        }
                        else
                        {
                            return subProject;
                        }
                    }
                }
            }
            return new TProject();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TProject" /> class.
        /// </summary>
        /// <param name="aName">A name.</param>
        internal TProject(string aName, List<string> aPath)
        {
            Name = aName;
            SubProjects = new List<TProject>();
            // Stored by reference; BuildTreeStack always passes a copy so that later additions to
            // its working list do not change this node's path.
            Path = aPath;
            Count = 0;
            Project = new Project();
        }

        internal void BuildTree(List<string> projectList)
        {
            foreach (var project in projectList)
            {
                // "A\B" gives ["A","B"]. Split always returns at least one element, so an empty
                // string becomes one empty segment and an empty-named child.
                var projectPathStringArr = project.Split(new char[] {'\\'});
                
                var projectPathList = new List<string>(projectPathStringArr);

                if (projectPathList.Count > 0)
                {
                    // A fresh prefix list for each input string, shared down the recursion as
                    // segments are appended.
                    var aPath = new List<string>();
                    projectPathList.Reverse();
                    var projectPathStack = new Stack<string>(projectPathList);
                    BuildTreeStack(projectPathStack, aPath);
                }
            }
        }

        private void BuildTreeStack(Stack<string> aProjectStack, List<string> aPath)
        {
            if (aProjectStack.Count == 0)
            {
                return;
            }
            // After this Add, aPath holds the full prefix up to and including this segment, which
            // is what a new child must store.
            var name = aProjectStack.Pop();
            aPath.Add(name);
            var foundSubProject = false;
            // An existing child with the same name is reused, so repeated prefixes share nodes.
            // For "A\B" then "A\C", A is created once and gets two children.
            foreach (var subProject in SubProjects)
            {
                if (subProject.Name == name)
                {
                    foundSubProject = true;
                    subProject.BuildTreeStack(aProjectStack, aPath);
                    break;
                }
            }
            if (!foundSubProject)
            {
                // Copying aPath is required because the same list keeps growing as deeper segments
                // are popped. Count tracks only the direct children added to this node: 1 for the
                // root and 2 for A in the example above.
                SubProjects.Add(new TProject(name, new List<string>(aPath)));
                ++Count;
                SubProjects.Last().BuildTreeStack(aProjectStack, aPath);
            }
        }

        /// <summary>
        /// Add injections to mcd file
        /// </summary>
        internal int Process(List<int> aInjectionIds, TOptions aOptions, string aDirectoryPath, List<TMetadata> aMcdsMD, ref List<string> aProcessedList)
        {
            // Merged with each sub-result by taking the larger numeric value.
            var exitCode = (int)TExitCode.egOk;

            TLogger.Interactive("\n");
            TLogger.Info("Processing project '" + Name + "'...");
            TLogger.Interactive("\n");

            // The directory is recorded before any injection is exported, even if the session
            // later fails.
            aProcessedList.Add(aDirectoryPath);

            if (aInjectionIds.Count == 0)
            {
                // The using block disposes the session even when a failed fetch throws below.
                using (var session = new TEmpowerSession(String.Join("\\",Path),aOptions))
                {
                    if (session.IsLogged)
                    {
                        var counter = 0;
                        var injViewer = new InjectionViewer();
                        injViewer.Criteria = mtkCriteria.mtkSearch;
                        var searchFields = injViewer.SearchFields;
                        var field = new SearchField();
                        // Matches every injection whose InjectionId is greater than -1.
                        field.Operator = mtkOperator.mtkGT;
                        field.Condition = "-1";
                        field.Name = "InjectionId";
                        field.Type = mtkFieldType.mtkInjection;
                        searchFields.Add(field);
                        Injections injections = null;

                        // attemptsLeft runs 2, 1, 0, so there are three tries, with a one-second
                        // pause after each of the first two failures and none after the last.
                        for (var attemptsLeft = 2; attemptsLeft >= 0; attemptsLeft--)
                        {
                            try
                            {
                                injections = injViewer.Fetch();
                                break;
                            }
                            catch (Exception ex)
                            {
                                TLogger.Error(ex.Message);
                                if (attemptsLeft > 0)
                                {
                                    TLogger.Warn("Trying to repeat fetch");
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                        }

                        if (injections == null)
                        {
                            // This exception leaves Process entirely, so sibling and child
                            // projects are not reached.
                            throw new Exception("Failed fetch");
                        }

                        foreach (Injection injection in injections)
                        {
                            // The pre-increment numbers injections from 1 within this project.
                            var exCode = TInjection.Process(injection, ++counter, aDirectoryPath, aMcdsMD, ref aProcessedList);
                            exitCode = exitCode < exCode ? exCode : exitCode;
                        }
                    }
                    else
                    {
                        TLogger.Error("Unable to process " + Name + " project: " + session.ErrorMessage);
                        exitCode = (int)TExitCode.egFatalError;
                    }
                }
                // Children run after this node's session is disposed, even if its login failed.
                // Each child gets a subdirectory named after it and an empty id list, so its whole
                // subtree is exported.
                foreach (var project in SubProjects)
                {
                    var projectPath = System.IO.Path.Combine(aDirectoryPath, project.Name);
                    TFileSystem.SetupDirectory(projectPath);
                    var exCode = project.Process(new List<int>(), aOptions, projectPath, aMcdsMD, ref aProcessedList);
                    exitCode = exitCode < exCode ? exCode : exitCode;
                }
            }
            else
            {
                // With explicit ids only this node is searched. Children are never visited in this
                // branch.
                using (var session = new TEmpowerSession(String.Join("\\", Path), aOptions))
                {
                    if (session.IsLogged)
                    {
                        var counter = 0;
                        foreach (var injectionId in aInjectionIds)
                        {
                            // A new viewer for each id, searching for InjectionId equal to that
                            // id.
                            var injViewer = new InjectionViewer();
                            injViewer.Criteria = mtkCriteria.mtkSearch;
                            var searchFields = injViewer.SearchFields;
                            var field = new SearchField();
                            field.Operator = mtkOperator.mtkEQ;
                            field.Condition = Convert.ToString(injectionId);
                            field.Name = "InjectionId";
                            field.Type = mtkFieldType.mtkInjection;
                            searchFields.Add(field);
                            Injections injections = null;

                            for (var attemptsLeft = 2; attemptsLeft >= 0; attemptsLeft--)
                            {
                                try
                                {
                                    injections = injViewer.Fetch();
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    TLogger.Error(ex.Message);
                                    if (attemptsLeft > 0)
                                    {
                                        TLogger.Warn("Trying to repeat fetch");
                                        System.Threading.Thread.Sleep(1000);
                                    }
                                }
                            }

                            if (injections == null)
                            {
                                throw new Exception("Failed fetch");
                            }
                            // Only an exact single match is exported. Zero results are skipped
                            // without a message, and the counter advances only for exported
                            // injections.
                            if (injections.Count == 1)
                            {
                                var exCode = TInjection.Process(injections.Item(0), ++counter, aDirectoryPath, aMcdsMD, ref aProcessedList);
                                exitCode = exitCode < exCode ? exCode : exitCode;
                            }
                        }
                    }
                    else
                    {
                        TLogger.Error("Unable to process " + Name + " project: " + session.ErrorMessage);
                        // A failed login marks a fatal code but still returns normally to the
                        // caller.
                        exitCode = (int)TExitCode.egFatalError;
                    }
                }
            }

            TLogger.Info("Project '" + Name + "' processed");
            TLogger.Interactive("\n");
            return exitCode;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {
            // Path and Project are left unchanged.
            this.SubProjects.Clear();
            this.Name = "";
            this.Count = 0;
            this.IsLogged = false;
        }
    }
}
