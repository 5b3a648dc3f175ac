/*
 * Holds shared DAL constants: the -1 and Guid.Empty id markers and the "Y"/"N" strings that
 * DalObject maps to and from bool.
 */
using System;

namespace Lanvolin.Dal
{
    public class DalConstants
    {
        internal const Int32 ID_NOT_SET_INT = -1;
        internal static Guid ID_NOT_SET_GUID = Guid.Empty;
        internal const string DB_NO = "N";
        internal const string DB_YES = "Y";
        public DalConstants()
        {
        }

    }
}
