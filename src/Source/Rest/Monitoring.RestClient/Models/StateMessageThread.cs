namespace Monitoring.Models
{
    using Microsoft.Rest;

    /// <summary>
    /// A state message thread
    /// </summary>
    public class StateMessageThread : MessageThread
    {
        /// <summary>
        /// Initializes a new instance of the StateMessageThread class.
        /// </summary>
        public StateMessageThread()
        {

        }

        /// <summary>
        /// Initializes a new instance of the StateMessageThread class.
        /// </summary>
        /// <param name="_objVersion">The version number of the
        /// container</param>
        /// <param name="complete">Has this thread been marked as
        /// complete</param>
        /// <param name="category">Category of the message thread</param>
        public StateMessageThread(int _objVersion, bool complete, string category, string _id = null, string _ownerId = null, string session = null, string name = null, string description = null, string parentMessageThreadId = null, string messageType = null, ThreadReference reference = null)
            : base(_objVersion, complete, category, _id, _ownerId, session, name, description, parentMessageThreadId, messageType, reference)
        {
        }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public override void Validate()
        {
            // Adds no rules of its own. It forwards to MessageThread so the Category and Reference
            // checks still run.
            base.Validate();
        }
    }
}
