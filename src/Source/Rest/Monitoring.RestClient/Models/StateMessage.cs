namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System;

    /// <summary>
    /// A state message
    /// </summary>
    public class StateMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the StateMessage class.
        /// </summary>
        public StateMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the StateMessage class.
        /// </summary>
        /// <param name="dateTime">Date/time of the message</param>
        /// <param name="message">The state message</param>
        public StateMessage(DateTime dateTime, string message = null)
        {
            // This property shares its name with the base type Message; this. makes the assignment
            // target plainly the property.
            this.Message = message;
            DateTime = dateTime;
        }

        /// <summary>
        /// The state message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Date/time of the message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dateTime")]
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
