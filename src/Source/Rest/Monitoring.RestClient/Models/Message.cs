namespace Monitoring.Models
{
    using Microsoft.Rest;

    /// <summary>
    /// Defines the base message
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Initializes a new instance of the Message class.
        /// </summary>
        public Message()
        {
        }
    }
}
