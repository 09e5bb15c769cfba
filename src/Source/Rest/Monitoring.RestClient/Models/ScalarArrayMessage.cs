namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System.Collections.Generic;

    /// <summary>
    /// Message contains a list of scalar values that must have the same
    /// number of elements as the number of columns and are associated
    /// with the set of columns in the thread
    /// </summary>
    public class ScalarArrayMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the ScalarArrayMessage class.
        /// </summary>
        public ScalarArrayMessage()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ScalarArrayMessage class.
        /// </summary>
        /// <param name="values">List of values</param>
        public ScalarArrayMessage(IList<double?> values = null)
        {
            // Individual entries are nullable, so a missing value in a row is sent as JSON null.
            // Keeping the list aligned with the thread's columns is left to the caller; it is not
            // checked here.
            Values = values;
        }

        /// <summary>
        /// List of values
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "values")]
        public IList<double?> Values { get; set; }

    }
}
