namespace mineTix.Common
{
    /// <summary>
    /// Class holding the E-Mail Subject Security used by Security.
    /// </summary>
    public class tvMailSubjectSecurity
    {
        private string _mailSubjectSecurity;

        /// <summary>
        /// The constructor for tvMailSubjectSecurity.
        /// </summary>
        public tvMailSubjectSecurity()
        {
            // Starts as an empty string rather than null, like the normal subject.
            _mailSubjectSecurity = string.Empty;
        }

        /// <summary>
        /// Constructor for tvMailSubjectSecurity given an input string.
        /// </summary>
        /// <param name="mailSubjectSecurity"></param>
        public tvMailSubjectSecurity(string mailSubjectSecurity)
        {
            _mailSubjectSecurity = mailSubjectSecurity;
        }

        /// <summary>
        /// Get or set tvMailSubjectSecurity as a string.
        /// </summary>
        public string MailSubjectSecurity
        {
            get { return _mailSubjectSecurity; }
            set { _mailSubjectSecurity = value; }
        }
    }
}
