/*
 * A serializable deployment record that holds a description, a category array, keywords and an
 * image path; DalObject supplies the Dirty flag that satisfies IEntity, so DalProvider can track
 * changes to it and save it.
 */
using System;
using Lanvolin.Dal;

namespace DeployedSolution.Dal.Objects
{
	[Serializable()]
    public class DeploymentEntity : DalObject, IEntity
	{
        #region private members
        private string m_Description;
        /// <summary>
        /// This is an array, unlike the single string in ConfigEntity; it stays null until it is
        /// assigned.
        /// </summary>
        private string[] m_CategoryList;
        private string m_KeyWords;
        private string m_ImagePath;
        #endregion

        #region Constructors

        public DeploymentEntity()
        {
        }
        #endregion

        #region public properties

        /// <summary>
        /// None of these setters set Dirty, so code that edits a loaded record must set Dirty
        /// itself, or a plain Save skips the change.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string[] CategoryList
        {
            get { return m_CategoryList; }
            set { m_CategoryList = value; }
        }

        public string KeyWords
        {
            get { return m_KeyWords; }
            set { m_KeyWords = value; }
        }
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
        #endregion
	}
}
