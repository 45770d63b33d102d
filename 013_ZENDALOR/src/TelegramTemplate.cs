/*
 * Keeps a process-wide list of named telegram text templates. Templates can be looked up by name,
 * saved to and loaded from Templates.xml in the local data folder, and edited through properties
 * that raise Changed and then AfterChanged. Saving first removes templates in the group "Адреса
 * АФТН" that are flagged CreateFromAftnAddress. Loading appends the file's entries to the existing
 * list. Handler fields are marked non-serialized, so subscriptions are never written out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class TelegramTemplate : INotifyChanged
    {
        public static EventedList<TelegramTemplate> Templates
        {
            get
            {
                return _templates;
            }
        }

        public static TelegramTemplate GetTemplate(string name)
        {
            // Case-insensitive match against the stored name.
            return _templates.Find((TelegramTemplate t) => { return String.Equals(name, t._name, StringComparison.OrdinalIgnoreCase); });
        }

        public static TelegramTemplate Create(string name, string description, string value, string group)
        {
            try
            {
                // The initializer runs each setter, so Changed can fire once per property. An
                // ArgumentException from a setter is logged and turned into a null result.
                return new TelegramTemplate() { Name = name, Description = description, Value = value, Group = group };
            }
            catch (ArgumentException exception)
            {
                Utils.Log.Add(exception);
                return null;
            }
        }

        #region filesave

        public static void SaveTemplates()
        {
            string fileName = Utils.ExtendPathToLocalData("Templates.xml");

            // Passes the overload below to Utils.SaveWithBackup as the writer.
            Utils.SaveWithBackup(fileName, SaveTemplates, 0);
        }

        public static bool SaveTemplates(string fileName)
        {
            try
            {
                // BeginUpdate is matched by EndUpdate in the finally block below.
                Templates.BeginUpdate();
                // These entries are removed from the in-memory list itself, not just left out of
                // the file, so they are gone after saving until something recreates them.
                Templates.RemoveAll((tt) => { return tt.Group == "Адреса АФТН" && tt.CreateFromAftnAddress == true; });
                // Serializes the underlying List rather than the EventedList wrapper.
                StaticSerializer.SerializeToXml(fileName, _templates.List);
                return true;
            }
            catch (Exception exception)
            {
                Utils.Log.Add(exception);
                // Failures are logged and reported as false; EndUpdate in finally still runs.
                return false;
            }
            finally
            {
                Templates.EndUpdate();
            }
        }

        #endregion filesave

        #region fileload

        public static void LoadTemplates()
        {
            string fileName = Utils.ExtendPathToLocalData("Templates.xml");

            // Passes the overload below to Utils.LoadFromBackupAsNeed as the reader.
            Utils.LoadFromBackupAsNeed(fileName, LoadTemplates);
        }

        public static bool LoadTemplates(string fileName)
        {
            List<TelegramTemplate> list;
            try
            {
                // Loads the file as text first, then deserializes that text as a list of
                // templates.
                var reader = XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName, null, true)));
                list = StaticSerializer.DeserializeFromXml<List<TelegramTemplate>>(reader, true);
            }
            catch (Exception exception)
            {
                Utils.Log.Add(exception);
                list = null;
            }
            if (!ReferenceEquals(null, list))
            {
                // Appends to whatever is already in the list rather than replacing it, and adds
                // through the inner List.
                _templates.List.AddRange(list);
            }

            // True only when deserialization produced a list, even an empty one.
            return !ReferenceEquals(null, list);
        }

        #endregion fileload

        /// <summary>
        /// Not serialized, so handlers are never stored with the template.
        /// </summary>
        [NonSerialized]
        private EventHandler _changed;

        public event EventHandler Changed
        {
            add
            {
                // Lock-free subscribe: builds the combined delegate and swaps it in only if the
                // field still holds the value read. If another thread changed the field meanwhile,
                // the loop retries with the new value.
                EventHandler original, compare, cvalue;
                original = _changed;
                do
                {
                    compare = original;
                    cvalue = (EventHandler)Delegate.Combine(compare, value);
                    original = System.Threading.Interlocked.CompareExchange(ref _changed, cvalue, compare);
                }
                while (original != compare);
            }
            remove
            {
                // Same retry loop, used for unsubscribing.
                EventHandler original, compare, cvalue;
                original = _changed;
                do
                {
                    compare = original;
                    cvalue = (EventHandler)Delegate.Remove(compare, value);
                    original = System.Threading.Interlocked.CompareExchange(ref _changed, cvalue, compare);
                }
                while (original != compare);
            }
        }

        [NonSerialized]
        private EventHandler _afterChanged;

        public event EventHandler AfterChanged
        {
            add
            {
                // Same compare-and-swap pattern as Changed, applied to the AfterChanged handlers.
                EventHandler original, compare, cvalue;
                original = _afterChanged;
                do
                {
                    compare = original;
                    cvalue = (EventHandler)Delegate.Combine(compare, value);
                    original = System.Threading.Interlocked.CompareExchange(ref _afterChanged, cvalue, compare);
                }
                while (original != compare);
            }
            remove
            {
                EventHandler original, compare, cvalue;
                original = _afterChanged;
                do
                {
                    compare = original;
                    cvalue = (EventHandler)Delegate.Remove(compare, value);
                    original = System.Threading.Interlocked.CompareExchange(ref _afterChanged, cvalue, compare);
                }
                while (original != compare);
            }
        }

        protected void RaiseChangedEvent()
        {
            // Utils.SetCheck runs before any handler is called.
            Utils.SetCheck("TelegramTemplate");
            // The field is read once into a local, so a concurrent unsubscribe cannot null it
            // between the check and the call. All Changed handlers run before any AfterChanged
            // handler.
            var ev = _changed;
            if (!ReferenceEquals(null, ev))
                ev(this, EventArgs.Empty);
            ev = _afterChanged;
            if (!ReferenceEquals(null, ev))
                ev(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by every template; the static load, save and lookup methods all work on this one
        /// list.
        /// </summary>
        private static EventedList<TelegramTemplate> _templates = new EventedList<TelegramTemplate>();
        
        protected string _name;
        protected string _value;
        protected string _description;
        protected string _group;
        protected bool _createFromAftnAddress;

        public TelegramTemplate()
        {
        }

        /// <summary>
        /// Writes the fields directly, so no Changed event is raised during construction.
        /// </summary>
        public TelegramTemplate(string name, string group, string value, string description = "", bool createFromAftnAddress = false)
            : this()
        {
            _name = name;
            _group = group;
            _value = value;
            _description = description;
            _createFromAftnAddress = createFromAftnAddress;
        }
        #region Параметры

        [SDisplayName("Название"), Order(0)]
        public string Name
        {
            get
            {

                return _name;
            }
            set
            {
                // The property setters store the value and raise Changed.
                if (_name != value)
                {

                    // Only a differing name raises Changed; Value, Description and Group raise it
                    // even when the new value equals the old one.
                    _name = value;
                    RaiseChangedEvent();

                }
            }
        }

        [SDisplayName("Значение"), Order(1)]
        public string Value
        {
            get
            {

                return _value;
            }
            set
            {

                _value = value;
                RaiseChangedEvent();

            }
        }

        [SDisplayName("Описание"), Order(2)]
        public string Description
        {
            get
            {

                return _description;
            }
            set
            {

                _description = value;
                RaiseChangedEvent();

            }
        }

        [SDisplayName("Группа"), Browsable(false)]
        public string Group
        {
            get
            {

                return _group;
            }
            set
            {

                _group = value;
                RaiseChangedEvent();

            }
        }

        [SDisplayName("Создан из АФТН адреса"), Browsable(false)]
        public bool CreateFromAftnAddress
        {
            get
            {

                return _createFromAftnAddress;
            }
            set
            {

                // Unlike the other setters, this one raises no Changed event.
                _createFromAftnAddress = value;
            }
        }
        
        #endregion Параметры

        public override string ToString()
        {
            
                // Shows "group/name" when a group is set, e.g. "G/N". Without a group it falls
                // back to object.ToString, which gives the type name.
                var str = (String.IsNullOrEmpty(_group) ? "" : _group + "/") + _name;
                if (!String.IsNullOrEmpty(_group))
                    return str;
                return base.ToString();
            
        }

        public String ToStringForTreeNodeToolTipText()
        {
            // For example, name "N", description "D" and value "V" give "N / D", a blank line,
            // then "V".
            return _name + (String.IsNullOrEmpty(_description) ? "" : " / " + _description) + "\r\n\r\n" + _value;
        }

    }
}
