namespace Monitoring.Models
{
    using Microsoft.Rest;

    /// <summary>
    /// Message thread information
    /// </summary>
    public class MessageThread
    {
        /// <summary>
        /// Initializes a new instance of the MessageThread class.
        /// </summary>
        public MessageThread()
        {

        }

        /// <summary>
        /// Initializes a new instance of the MessageThread class.
        /// </summary>
        /// <param name="_objVersion">The version number of the
        /// container</param>
        /// <param name="complete">Has this thread been marked as
        /// complete</param>
        /// <param name="category">Category of the message thread</param>
        public MessageThread(int _objVersion, bool complete, string category, string _id = null, string _ownerId = null, string session = null, string name = null, string description = null, string parentMessageThreadId = null, string messageType = null, ThreadReference reference = null)
        {
            // The parameters _objVersion, _id and _ownerId have the same names as the properties.
            // Without this., each of these lines would assign the parameter to itself and leave
            // the property unset.
            this._objVersion = _objVersion;
            this._id = _id;
            this._ownerId = _ownerId;
            Session = session;
            Name = name;
            Description = description;
            ParentMessageThreadId = parentMessageThreadId;
            // Complete and _objVersion are value types, so they are always serialized. They read
            // false and 0 when the parameterless constructor is used.
            Complete = complete;
            MessageType = messageType;
            Category = category;
            Reference = reference;
        }

        /// <summary>
        /// The version number of the container
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "_objVersion")]
        public int _objVersion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "_id")]
        public string _id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "_ownerId")]
        public string _ownerId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "session")]
        public string Session { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "parentMessageThreadId")]
        public string ParentMessageThreadId { get; set; }

        /// <summary>
        /// Has this thread been marked as complete
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "complete")]
        public bool Complete { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "messageType")]
        public string MessageType { get; set; }

        /// <summary>
        /// Category of the message thread
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "category")]
        public string Category { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "reference")]
        public ThreadReference Reference { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Category is the only required field of a thread. Null fails; an empty string passes.
            if (Category == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "Category");
            }
            // Reference is optional, but when present it must pass its own validation, which
            // requires its Category.
            if (Reference != null)
            {
                Reference.Validate();
            }
        }
    }
}
