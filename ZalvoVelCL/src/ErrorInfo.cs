namespace ZalvoVel_CL
{
    /// <summary>
    /// One error collected by Program.AddErrorInfo: its kind and its message parts joined by "; ".
    /// </summary>
    public class ErrorInfo
    {
        public ErrorType type = ErrorType.success;
        public string message = "";

        public void SetMessage(string[] list)
        {
            message = string.Join("; ", list);
        }
    }
}
