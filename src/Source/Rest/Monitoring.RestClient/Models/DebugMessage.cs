namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System;

    /// <summary>
    /// Message to log debug operations
    /// </summary>
    public class DebugMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the DebugMessage class.
        /// </summary>
        public DebugMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the DebugMessage class.
        /// </summary>
        /// <param name="timestamp">Timestamp of the message</param>
        /// <param name="blockName">The name of the block</param>
        /// <param name="message">The debug message</param>
        public DebugMessage(DateTime timestamp, string blockName = null, string message = null)
        {
            // Timestamp is a non-nullable DateTime. An instance built with the parameterless
            // constructor therefore serializes DateTime.MinValue rather than omitting the field.
            Timestamp = timestamp;
            BlockName = blockName;
            // This property shares its name with the base type Message; this. makes the assignment
            // target plainly the property.
            this.Message = message;
        }

        /// <summary>
        /// Timestamp of the message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The name of the block
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "blockName")]
        public string BlockName { get; set; }

        /// <summary>
        /// The debug message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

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
