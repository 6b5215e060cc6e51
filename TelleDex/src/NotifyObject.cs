namespace TelleDex
{
    /// <summary>
    /// Only Message is displayed; Title is the target started when the item's link is clicked.
    /// </summary>
    public class NotifyObject
    {
        public NotifyObject(string message, string title)
        {
            this.message = message;
            this.title = title;
        }
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
