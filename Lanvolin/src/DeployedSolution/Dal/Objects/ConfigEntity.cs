/*
 * A serializable configuration record that holds a category list and keywords as plain strings;
 * DalObject supplies the Dirty flag that satisfies IEntity, so DalProvider can track changes to it
 * and save it.
 */
using System;
using Lanvolin.Dal;

namespace DeployedSolution.Dal.Objects
{
	[Serializable()]	
	public class ConfigEntity: DalObject, IEntity
	{
        #region private members

        private string m_CategoryList;
        private string m_KeyWords;
        #endregion

        #region Constructors

        public ConfigEntity()
        {
        }
        #endregion

        #region public properties


        public string CategoryList
        {
            get { return m_CategoryList; }
            set { m_CategoryList = value; }
        }

        public string KeyWords
        {
            get { return m_KeyWords; }
            set { m_KeyWords = value; }
        }
        #endregion

	}
}
