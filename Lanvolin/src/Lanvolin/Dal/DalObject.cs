/*
 * Base class for entities; it carries the Dirty flag that DalProvider reads and resets, and
 * helpers that convert between bool and the "Y"/"N" strings.
 */
using System.Xml.Serialization;

namespace Lanvolin.Dal
{
    public class DalObject
    {
        private bool m_Dirty;

        protected DalObject()
        { 
        }

        #region private methods

        /// <summary>
        /// Only an exact "Y" gives true; null, "N", a lowercase "y" or any other text gives false.
        /// </summary>
        protected bool GetBool(string dbYesNo)
        {
            return dbYesNo == DalConstants.DB_YES;
        }

        protected string GetDbYesNo(bool value)
        {
            if (value) return DalConstants.DB_YES;
            return DalConstants.DB_NO;
        }
        #endregion

        #region public properties

        /// <summary>
        /// XmlIgnore keeps the flag out of the serialized data, so it is neither written to the
        /// file nor read back from it.
        /// </summary>
        [XmlIgnore]
        public bool Dirty
        {
            get 
            {
                return m_Dirty;
            }
            set
            {
                 m_Dirty = value;
            }
        }

        #endregion

    }
}
