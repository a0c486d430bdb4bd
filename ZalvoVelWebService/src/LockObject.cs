using System;

namespace ZalvoVelWebService
{
    /// <summary> Lock Object for Class, required for DB locks </summary>
    static class LockObject
    {
        /// <summary> Lock Object for Class, required for DB locks </summary>
	    internal static object lockObject = new object();
    }
}
