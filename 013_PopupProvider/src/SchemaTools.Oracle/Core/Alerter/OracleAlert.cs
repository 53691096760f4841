namespace Devart.SytaTor.Oracle
{
    /// <summary>
    /// Class representing an alert message.
    /// </summary>
    public class OracleAlert
    {
        private readonly string _name;
        private readonly string _message;

        /// <summary>
        /// Initializes a new instance of class with the given parameters.
        /// </summary>
        /// <param name="name">Alert label</param>
        /// <param name="message">Alert message</param>
        public OracleAlert(string name, string message)
        {
            _name = name;
            _message = message;
        }

        /// <summary>
        /// Alert label.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Alert message.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Returns a string of formatted "Name: Message".
        /// </summary>
        /// <returns>The string.</returns>
        public override string ToString()
        {
            return _name + ": " + _message;
        }
    }
}
