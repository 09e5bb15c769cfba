namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System;

    /// <summary>
    /// Message to log heartbeat information
    /// </summary>
    public class HeartbeatMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the HeartbeatMessage class.
        /// </summary>
        public HeartbeatMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the HeartbeatMessage class.
        /// </summary>
        /// <param name="timestamp">Timestamp of the message</param>
        /// <param name="state">The state of the heartbeat</param>
        public HeartbeatMessage(DateTime timestamp, string state)
        {
            // State may be null here. Only Validate rejects it, so a HeartbeatMessage can exist in
            // an invalid state until Validate runs.
            Timestamp = timestamp;
            State = state;
        }

        /// <summary>
        /// Timestamp of the message
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The state of the heartbeat
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public string State { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only null fails; an empty string passes this check.
            if (State == null)
            {
                // The property name is passed so the exception identifies which field failed.
                throw new ValidationException(ValidationRules.CannotBeNull, "State");
            }
        }
    }
}
