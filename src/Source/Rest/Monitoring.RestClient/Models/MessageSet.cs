namespace Monitoring.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// The container class for a list of messages
    /// </summary>
    public class MessageSet
    {
        /// <summary>
        /// Initializes a new instance of the MessageSet class.
        /// </summary>
        public MessageSet()
        {

        }

        /// <summary>
        /// Initializes a new instance of the MessageSet class.
        /// </summary>
        /// <param name="messages">The list of messsages</param>
        /// <param name="threadReference">Thread refence of this message
        /// set</param>
        public MessageSet(IList<Message> messages = null, string threadReference = null)
        {
            // The caller's list is stored by reference, not copied, so later changes to it show up
            // in this set.
            Messages = messages;
            // This property shares its name with the ThreadReference type; this. makes the
            // assignment target plainly the property.
            this.ThreadReference = threadReference;
        }

        /// <summary>
        /// The list of messsages
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "messages")]
        public IList<Message> Messages { get; set; }

        /// <summary>
        /// Thread refence of this message set
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "threadReference")]
        public string ThreadReference { get; set; }

    }
}
