namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System;

    /// <summary>
    /// A progress message
    /// </summary>
    public class ProgressMessage : StateMessage
    {
        /// <summary>
        /// Initializes a new instance of the ProgressMessage class.
        /// </summary>
        public ProgressMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ProgressMessage class.
        /// </summary>
        /// <param name="minValue">Minimum value for the progress</param>
        /// <param name="maxValue">Maximum value for the progress</param>
        /// <param name="currentValue">Current value of progress</param>
        /// <param name="dateTime">Date/time of the message</param>
        /// <param name="message">Progress message</param>
        public ProgressMessage(DateTime dateTime, double minValue, double maxValue, double currentValue, string message = null)
            : base(dateTime, message)
        {
            // The three values are stored as given. Nothing checks that MinValue does not exceed
            // MaxValue, or that CurrentValue lies between them.
            MinValue = minValue;
            MaxValue = maxValue;
            CurrentValue = currentValue;
        }

        /// <summary>
        /// Minimum value for the progress
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "minValue")]
        public double MinValue { get; set; }

        /// <summary>
        /// Maximum value for the progress
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "maxValue")]
        public double MaxValue { get; set; }

        /// <summary>
        /// Current value of progress
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "currentValue")]
        public double CurrentValue { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public override void Validate()
        {
            // Delegates to StateMessage so that any check added there also applies to progress
            // messages. Currently that check set is empty.
            base.Validate();
        }
    }
}
