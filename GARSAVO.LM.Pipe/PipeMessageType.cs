namespace GARSAVO.LM.Pipe
{
    /// <summary>Kind of a message sent over the main program's pipe.</summary>
    public enum PipeMessageType
    {
        /// <summary>A command for the main program; the text names it (e.g. "DataUpdateFinished").</summary>
        StartCommand = 1
    }
}
