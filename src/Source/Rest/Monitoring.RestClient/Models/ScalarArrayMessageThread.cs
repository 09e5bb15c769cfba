namespace Monitoring.Models
{
    using Microsoft.Rest;
    using System.Collections.Generic;

    /// <summary>
    /// A scalar array message thread
    /// </summary>
    public class ScalarArrayMessageThread : MessageThread
    {
        /// <summary>
        /// Initializes a new instance of the ScalarArrayMessageThread
        /// class.
        /// </summary>
        public ScalarArrayMessageThread()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ScalarArrayMessageThread
        /// class.
        /// </summary>
        /// <param name="columns">Column headers</param>
        public ScalarArrayMessageThread(int _objVersion, bool complete, string category, string _id = null, string _ownerId = null, string session = null, string name = null, string description = null, string parentMessageThreadId = null, string messageType = null, ThreadReference reference = null, IList<ColumnDescription> columns = null)
            : base(_objVersion, complete, category, _id, _ownerId, session, name, description, parentMessageThreadId, messageType, reference)
        {
            // Columns are stored by reference and are not checked for null or for count. They do
            // define how many values each ScalarArrayMessage row is expected to carry.
            Columns = columns;
        }

        /// <summary>
        /// Column headers
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "columns")]
        public IList<ColumnDescription> Columns { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public override void Validate()
        {
            // Only the base rules run: Category must be non-null, and Reference is validated when
            // present. Columns go unchecked.
            base.Validate();
        }
    }
}
