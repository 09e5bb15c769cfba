namespace Monitoring.Models
{
    /// <summary>
    /// A column description
    /// </summary>
    public class ColumnDescription
    {
        /// <summary>
        /// Initializes a new instance of the ColumnDescription class.
        /// </summary>
        public ColumnDescription()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ColumnDescription class.
        /// </summary>
        /// <param name="name">Name of the column</param>
        public ColumnDescription(string name = null)
        {
            // A null name is stored as is and serialized as a JSON null under "name".
            Name = name;
        }

        /// <summary>
        /// Name of the column
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

    }
}
