namespace Monitoring.Models
{
    using Microsoft.Rest;

    /// <summary>
    /// A metric message
    /// </summary>
    public class MetricMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the MetricMessage class.
        /// </summary>
        public MetricMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the MetricMessage class.
        /// </summary>
        /// <param name="value">Value of the metric</param>
        /// <param name="name">Name of the metric</param>
        public MetricMessage(double value, string name = null)
        {
            // Value is a non-nullable double, so it is always serialized and reads 0 when unset.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Name of the metric
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Value of the metric
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "value")]
        public double Value { get; set; }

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
