// Stand-in for the data system SDK's shared services (connection, projects, tickets, storage):
// only the members openlab2mcds calls, backed by the data folder (DataFolder.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.OpenLab.Services.Framework;
using Agilent.OpenLab.StandIn;

namespace Agilent.OpenLab.SharedServices
{
    public class Connection : IDisposable
    {
        private readonly string ticket;

        /// <summary>Integrated login with the operating-system account.</summary>
        public Connection(string aUrl)
        {
            // The URL argument is not used; the ticket comes from DataFolder.IntegratedLogin,
            // unlike the SDK, where the URL names the server to log on to.
            ticket = DataFolder.IntegratedLogin();
        }

        /// <summary>
        /// As in the other two constructors, the URL argument is not used here, unlike the SDK,
        /// where it names the server.
        /// </summary>
        public Connection(string aUrl, string aTicket)
        {
            DataFolder.UserOfTicket(aTicket);
            ticket = aTicket;
        }

        public Connection(string aUrl, string aUser, string aPassword)
        {
            ticket = DataFolder.Login(aUser, aPassword);
        }

        public ProjectService Projects { get; } = new ProjectService();

        public Common.StorageService Storage => new Common.StorageService(new ConnectionParameters(ticket));

        public TicketContainer GetTicketContainer()
        {
            return new TicketContainer(ticket);
        }

        public void Dispose()
        {
        }
    }

    public class ProjectInfo
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
    }

    public class ProjectService
    {
        public IEnumerable<ProjectInfo> GetAllProjectsInfo()
        {
            return DataFolder.ProjectNames().Select((n, i) => new ProjectInfo { Id = i + 1, Name = n }).ToList();
        }

        public ProjectInfo GetProject(int aId)
        {
            return GetAllProjectsInfo().First(p => p.Id == aId);
        }
    }

    public class TicketContainer
    {
        private readonly List<string> tickets = new List<string>();

        internal TicketContainer(string aTicket)
        {
            tickets.Add(aTicket);
        }

        public void AddAllTickets(TicketContainer aContainer)
        {
            tickets.AddRange(aContainer.tickets.Where(t => !tickets.Contains(t)));
        }

        /// <summary>The tickets joined with ";".</summary>
        public override string ToString()
        {
            return string.Join(";", tickets);
        }
    }
}

namespace Agilent.OpenLab.SharedServices.Security
{
    public class UserAuthenticationException : Exception
    {
        public UserAuthenticationException(string aMessage) : base(aMessage)
        {
        }
    }
}

namespace Agilent.OpenLab.SharedServices.Common
{
    public class StorageService
    {
        public ConnectionParameters ConnectionParameters { get; }

        internal StorageService(ConnectionParameters aParameters)
        {
            ConnectionParameters = aParameters;
        }
    }
}

namespace Agilent.OpenLab.Services.Framework
{
    public class ConnectionParameters
    {
        internal string Ticket { get; }

        internal ConnectionParameters(string aTicket)
        {
            Ticket = aTicket;
        }
    }
}

namespace Agilent.OpenLab.Storage
{
    public class StorageConnection
    {
        private readonly ConnectionParameters parameters;

        public StorageConnection(ConnectionParameters aParameters)
        {
            parameters = aParameters;
        }

        /// <summary>A storage ticket for the user of the connection.</summary>
        public SharedServices.TicketContainer GetTicketContainer()
        {
            return new SharedServices.TicketContainer(DataFolder.Ticket("storage", DataFolder.UserOfTicket(parameters.Ticket)));
        }
    }
}
