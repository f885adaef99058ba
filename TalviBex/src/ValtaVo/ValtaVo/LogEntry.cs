namespace ValtaVo.ValtaVo
{
    /// <summary>
    /// an entry of a log
    /// </summary>
    public struct LogEntry
    {
        /// <summary>
        /// This is a struct, so it is copied on assignment. Changing a copy does not change the
        /// stored entry.
        /// </summary>
        public string Source;
        public string Description;
        public Severity Status;

        /// <summary>
        /// severity of a log entry
        /// </summary>
        public enum Severity
        {
            /// <summary>
            /// These are separate bits, so a filter can combine them, for example Error | Warning =
            /// 0x0003.
            /// </summary>
            Error   = 0x0001,
            Warning = 0x0002,
            Message = 0x0004
        }
    }
}
