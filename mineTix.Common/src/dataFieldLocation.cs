namespace mineTix.Common
{
    /// <summary>
    /// Field numbers are stored in one byte; the gaps at 14, 16 to 17, 28 to 49, 54 to 79 and 84 to
    /// 98 are unassigned here.
    /// </summary>
    public enum dataFieldLocation : byte
    {
	    serverName=                0,      	/* 0 The server's name, assigned by the customer */				
	    serverLibraryFileName=     1,	/* 1 The Server's library File Name */					
	    serverAssetNumber =       2,		/* 2 The server's asset number, given by the customer */		
	    deviceManufacturer=       3,		/* 3 The device's manufacturer name */			
	    deviceModelNumber=       4,			/* 4 The model number of the device */				
	    deviceSerialNumber=       5,		/* 5 The Device's serial number */				
	    deviceAssetNumber=       6,			/* 6 The device's asset number */				
	    serverPurchaseDate=       7,		/* 7 The date the server was purchased, given by customer */		
	    serverInstallDate=       8,		/* 8 The date the server was installed, given by customer */      	
	    serverWarrantyDate=       9,		/* 9 The date that the server warranty expires, given by customer */
	    scheduleName1=       10,			/* 10 Schedule 1 name */		
	    scheduleName2=       11,			/* 11 Schedule 2 name */		
	    scheduleName3=       12,			/* 12 Schedule 3 name */		
	    scheduleName4=       13,			/* 13 Schedule 4 name */		
                                 	
	    installer=           15,            	/* 15 The name of the device installer */
	    macroName1=       18,			/* 18 name associate with macro loc 1 */
	    macroName2=       19,			/* 19 name associate with macro loc 2 */
	    macroName3=       20,			/* 20 name associate with macro loc 3 */
	    macroName4=       21,			/* 21 name associate with macro loc 4 */
	    macroName5=       22,			/* 22 name associate with macro loc 5 */
	    macroName6=       23,			/* 23 name associate with macro loc 6 */
	    macroName7=       24,			/* 24 name associate with macro loc 7 */
	    macroName8=       25,			/* 25 name associate with macro loc 8 */
	    macroName9=       26,			/* 26 name associate with macro loc 9 */
	    macroName10=    27,   			/* 27 name associate with macro loc 10 */

	    locationName=      50,			/* 50 monitor location name */
	    buildingName=      51,			/* 51 monitor building name */
	    groupName=         52,			/* 52 monitor group name */
	    roomName=          53,			/* 53 monitor room name */

	    device2Manufacturer=      80,   /* The device's manufacturer name  */
	    device2ModelNumber=       81,   /* The model number of the device */
	    device2SerialNumber=      82,   /* The Device's serial number  */
	    device2AssetNumber=       83,   /* The device's asset number */
	    
	    /// <summary>
	    /// The highest field number in use.
	    /// </summary>
	    deviceName=       99,	       //User assigned device name
    }
}
