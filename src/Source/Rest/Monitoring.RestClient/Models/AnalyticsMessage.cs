namespace Monitoring.Models
{
    /// <summary>
    /// An analytics message
    /// </summary>
    public class AnalyticsMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the AnalyticsMessage class.
        /// </summary>
        public AnalyticsMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the AnalyticsMessage class.
        /// </summary>
        /// <param name="name">Name of the analytics (must be of format :
        /// PluginOwner.PluginName.AnalyticsName)</param>
        /// <param name="value">Value of the analytics</param>
        public AnalyticsMessage(string name = null, string value = null)
        {
            // The name format in the summary is documented only; nothing here enforces it. With
            // the default Newtonsoft settings, null values are still serialized as JSON null.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Name of the analytics (must be of format :
        /// PluginOwner.PluginName.AnalyticsName)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Value of the analytics
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

    }
}
