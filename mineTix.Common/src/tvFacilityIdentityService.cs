namespace mineTix.Common
{
    /// <summary>
    /// Maintains a Singleton for Facility Identity during Compilation.
    /// This is intended for compile time usage only, do not expect, nor
    /// condone, its use during run time to supply a facility value.
    /// </summary>
    public class tvFacilityIdentityService
    {
        #region Member Variables
        /// <summary>
        /// Static, so every caller shares one counter whatever the instance. The first call after
        /// start-up or Reset yields 20000.
        /// </summary>
        private static int    _identity = 20000;
        #endregion

        #region Constructor
        private tvFacilityIdentityService() 
        { }
        #endregion

        #region PUBLIC
        //============================================================//
        // Singleton Methods
        //============================================================//
        private static tvFacilityIdentityService _instance;
        public static tvFacilityIdentityService Instance
        {
            get
            {
                if( _instance == null )
                {
                    _instance = new tvFacilityIdentityService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Rest the count back to the default value
        /// Default: 20000
        /// </summary>
        public void Reset()
        {
            // Ids handed out before this call can be issued again afterwards.
            _identity = 20000;
        }

        /// <summary>
        /// Returns a unique id for the facility being compiled.
        /// </summary>
        public int getFacilityIdentity()
        {
            // Post-increment returns the current value and then advances it, so successive calls
            // give 20000, 20001, 20002.
            return _identity++;
        }
        #endregion
    }
}
