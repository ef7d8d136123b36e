namespace mineTix.Common
{
    /// <summary>
    /// Class holding the E-Mail Subject Normal used by Security.
    /// </summary>
    public class tvMailSubjectNormal
    {
        private string _mailSubjectNormal;

        /// <summary>
        /// Empty constructor for tvMailSubjectNormal.
        /// </summary>
        public tvMailSubjectNormal()
        {
            // Starts as an empty string rather than null, so comparisons such as IsNew do not meet
            // null.
            _mailSubjectNormal = string.Empty;
        }

        /// <summary>
        /// Constructor for tvMailSubjectNormal given an input string.
        /// </summary>
        public tvMailSubjectNormal(string mailSubjectNormal)
        {
            _mailSubjectNormal = mailSubjectNormal;
        }

        /// <summary>
        /// Get or set tvMailSubjectNormal as a string.
        /// </summary>
        public string MailSubjectNormal
        {
            get { return _mailSubjectNormal; }
            set { _mailSubjectNormal = value; }
        }
    }
}
