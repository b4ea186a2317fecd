namespace MelneVo.MelneVoMessageCenter
{
    /// <summary>
    /// MsgBox icon type
    /// </summary>
    public enum Icons
    {
        /// <summary>
        /// warning
        /// </summary>
        Warning,
        /// <summary>
        /// question
        /// </summary>
        Question,
        /// <summary>
        /// Stop
        /// </summary>
        Stop,
        /// <summary>
        /// error outline
        /// </summary>
        Error,
        /// <summary>
        /// information
        /// </summary>
        Information,
        /// <summary>
        /// information, short name
        /// </summary>
        Info,
        /// <summary>
        /// success
        /// </summary>
        Success
    }
    /// <summary>
    /// MelneVo Message Center Button type
    /// </summary>
    public enum Buttons
    {
        /// <summary>
        /// OK
        /// </summary>
        OK,
        /// <summary>
        /// OK, Cancel
        /// </summary>
        OKCancel,
        /// <summary>
        /// Cancel
        /// </summary>
        CancelOnly
    }
}
