/*
 * Contract for a macro element: its element type, a display string, and two byte-array forms,
 * ToBytes and ToBytes_a.
 */
namespace mineTix.Common
{
    public interface IMacroElement
    {
    #region Public Property Definitions
        
        tvMacroElementType ElementType {get;}

	    string MacroDisplay {get;}
           
    #endregion

    #region Public Methods
	    byte[] ToBytes();
	    byte[] ToBytes_a();
    #endregion
    }
}
