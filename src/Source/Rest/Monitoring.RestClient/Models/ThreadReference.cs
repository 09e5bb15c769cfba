namespace Monitoring.Models
{
    using Microsoft.Rest;

    /// <summary>
    /// Reference defining a thread
    /// </summary>
    public class ThreadReference
    {
        /// <summary>
        /// Initializes a new instance of the ThreadReference class.
        /// </summary>
        public ThreadReference()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ThreadReference class.
        /// </summary>
        /// <param name="keepHistory">If this thread reference is used to
        /// create a message thread this value defines whether the thread keeps
        /// history of messages or not
        /// </param>
        /// <param name="category">Category of the thread</param>
        /// <param name="reference">Reference. Can be a GUID, string or
        /// number</param>
        /// <param name="id">Id of the message thread</param>
        public ThreadReference(string category, bool keepHistory, string reference = null, string id = null)
        {
            // Category may be null here; only Validate rejects it.
            Category = category;
            Reference = reference;
            Id = id;
            // KeepHistory is a non-nullable bool, so it is always serialized and defaults to false
            // with the parameterless constructor.
            KeepHistory = keepHistory;
        }

        /// <summary>
        /// Category of the thread
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "category")]
        public string Category { get; set; }

        /// <summary>
        /// Reference. Can be a GUID, string or number
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Id of the message thread
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// If this thread reference is used to create a message thread this
        /// value defines whether the thread keeps history of messages or
        /// not
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "keepHistory")]
        public bool KeepHistory { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Category is the only required field. Reference and Id may both be null, and an empty
            // Category string passes.
            if (Category == null)
            {
                // MessageThread.Validate calls this for its Reference, so a null Category here
                // also fails validation of the owning thread.
                throw new ValidationException(ValidationRules.CannotBeNull, "Category");
            }
        }
    }
}
