/*
 * Keeps a list of entities in memory, backed by a file that tmsSerialization reads and writes, and
 * reloads that list whenever FilePath is set. Change tracking combines each entity's Dirty flag,
 * read through IEntity, with a removal flag that Remove and Clear raise; Load and a completed Save
 * both reset them. Save writes only when something changed or when forced. It serializes to a
 * temporary file in the same folder and then copies that file over the target. AssignToListControl
 * binds the list to a WinForms list control using the configured member names.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Qualenor.Win.Codebank;

namespace Lanvolin.Dal
{
    /// <summary>
    /// T is the type of the item in the collection
    /// </summary>
    public class DalProvider<T>
    {
        #region private members

        private List<T> m_Collection;
        private string m_FilePath;
        private string m_DisplayMember;
        private string m_ValueMember;
        private bool m_ItemsRemoved;

        #endregion

        #region constructor
        public DalProvider(string filePath)
        {
            // Going through the property runs Load, so Collection is ready as soon as the
            // constructor returns.
            FilePath = filePath;
        }

        #endregion

        #region public properties
        public List<T> Collection
        {
            get { return m_Collection; }
        }

        public string FilePath
        {
            get { return m_FilePath; }
            set 
            {
                m_FilePath = value;
                // Setting a new path throws away the current list, unsaved edits included, and
                // reloads from the new path.
                Load();
            }
        }

        public string DisplayMember
        {
            get { return m_DisplayMember; }
            set { m_DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return m_ValueMember; }
            set { m_ValueMember = value; }
        }

        /// <summary>
        /// True when some item is flagged, or when Remove took an item out or Clear ran since the
        /// last load or save, so that Save writes the removals.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_ItemsRemoved || DirtyRecords.Count > 0;
            }
        }
        #endregion

        #region public methods
        public T AddNew()
        {
            // T needs a public parameterless constructor and must implement IEntity, or this line
            // or the cast below throws.
            T newItem = (T)Activator.CreateInstance(typeof(T));
            
            //mark as dirty to ensure that it gets written to the file
            ((IEntity)newItem).Dirty = true;

            Collection.Add(newItem);

            return newItem;
        }

        public void Remove(T item)
        {
            // List.Remove returns false when the item is absent, so only a real removal raises the
            // flag, and the or-assignment never clears it.
            m_ItemsRemoved |= Collection.Remove(item);
        }

        public void Clear()
        {
            Collection.Clear();
            m_ItemsRemoved = true;
        }

        public void Save()
        {
            Save(false);
        }

        public void Save(bool forceSave)
        {
            // Example: just after Load, an unchanged list with no removals is not written unless
            // forceSave is true.
            if (forceSave || IsDirty)
            {
                // The temp file has a fixed name in the target's folder, so any leftover from an
                // earlier run is deleted first.
                string tempFile = Path.Combine(Path.GetDirectoryName(FilePath),
                                    "Temp.tmp");
                if (File.Exists(tempFile))
                   File.Delete(tempFile);
                tmsSerialization.SerializeToFile(Collection, tempFile);

                // The target is overwritten only after serializing to the temp file has finished,
                // so a failure while serializing leaves the old file as it was.
                File.Copy(tempFile, FilePath, true);
                File.Delete(tempFile);

                // The flags are cleared only after the copy; if an exception is thrown earlier,
                // they stay set.
                UnmarkAsDirty();
            }
        }
       
        protected void Load()
        {
            m_Collection = null;
            if (File.Exists(FilePath))
            {
                m_Collection = (List<T>)tmsSerialization.DeserializeFromFile(typeof(List<T>), FilePath);
            }

            // This covers both a missing file and a deserialize that yields null, so Collection is
            // never null after Load.
            if (m_Collection == null)
                m_Collection = (List<T>)Activator.CreateInstance(typeof(List<T>));

            // A list that was just loaded counts as clean, and any earlier removal flag is
            // dropped.
            UnmarkAsDirty();

        }

        private void UnmarkAsDirty()
        {
            m_ItemsRemoved = false;
            // DirtyRecords returns a new list, so clearing flags during the loop does not change
            // what is being iterated.
            foreach (T p in DirtyRecords)
            {
                ((IEntity)p).Dirty = false;
            }
        }


        /// <summary>
        /// This is recomputed on every access by scanning the whole collection, so each IsDirty
        /// check is a full pass.
        /// </summary>
        private List<T> DirtyRecords
        {
            get
            {
                return Collection.FindAll(delegate(T p)
                {
                    return ((IEntity)p).Dirty;
                });
            }
        }
        #endregion

        #region public methods

        public void AssignToListControl(ListControl control)
        {
            AssignToListControl(control, Collection);
        }

        public void AssignToListControl(ListControl control, List<T> dataSource)
        {
            // Clearing DataSource first lets DisplayMember and ValueMember change before the new
            // list is bound.
            control.DataSource = null;
            control.DisplayMember = DisplayMember;
            control.ValueMember = ValueMember;
            control.DataSource = dataSource;
        }
        #endregion
    }
}
