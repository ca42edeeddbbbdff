namespace RalveBex
{
    /// <summary>
    /// アプリケーションログの出力先 (ホストアプリケーションが実装し、InitializeDevice で渡す)
    /// </summary>
    public interface IApplicationLogger
    {
        void AddApplicationLogItem(ApplicationLogItem item);
    }
}
