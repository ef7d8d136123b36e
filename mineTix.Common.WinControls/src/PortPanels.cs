/*
 * Names port panels by fixed integer codes, which are explicit and not contiguous.
 */
namespace mineTix.Common.WinControls
{
    public enum PortPanels 
        { 
        Host 			= 0, 
        Primary 		= 2, 
        Secondary 		= 3, 
        Tertiary 		= 4, 
        Quaternary 		= 5,
        Fifth 		    = 6, 
        Sixth 		    = 7,
        
        Control 		= 74, 
        
        /// <summary>
        /// IR1 has the higher code, so numeric order differs from name order.
        /// </summary>
        IR1 	    	= 29, 
        IR2 	    	= 26, 

        IP1             = 79,
        IP2             = 80,
	    IP3             = 81
    };
}
