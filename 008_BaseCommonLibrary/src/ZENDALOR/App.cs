/*
 * Provides the base for one application: constructing it makes it the process-wide Current and
 * loads the run settings, creating and saving defaults through InitializeRunSettings when loading
 * fails. A derived class supplies the abstract steps. Initialize runs guides, the database
 * connection and the data gates in that order. ExecuteStartupTasks then runs the task groups that
 * Current returns. Elements is a shared name-to-object store read through GetElement.
 */
using System;
using System.Collections.Generic;

namespace ZENDALOR
{
    using BaseCommonLibrary;
    /// <summary>Приложение</summary>
    public abstract class App
    {
        /// <summary>Текущее приложение</summary>
        public static App Current
        {
            get
            {
                return _current;
            }

            set
            {
                _current = value;
            }
        }

        /// <summary>ctor</summary>
        public App()
        {
            // Each new App replaces the previous Current, so the last one constructed wins.
            // InitializeRunSettings is called from this base constructor before the derived
            // constructor's body runs, so an override cannot rely on fields that body sets.
            Current = this;

            if (!BaseCommonLibrary.RunSettings.LoadRunSettings())
            {
                InitializeRunSettings(BaseCommonLibrary.RunSettings.Settings);
                BaseCommonLibrary.RunSettings.SaveRunSettings();
            }
        }

        /// <summary>Название приложения</summary>
        public string AppName
        {
            get
            {
                return _appName;
            }

            set
            {
                _appName = value;
            }
        }
        /// <summary>Описание приложения</summary>
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }
        /// <summary>Элементы</summary>
        public Dictionary<string, object> Elements => _elements;
        /// <summary>Тип КДП</summary>
        public int ControlAreaType
        {
            get
            {
                return _controlAreaType;
            }

            set
            {
                _controlAreaType = value;
            }
        }
        /// <summary>Файл с настройками по умолчанию</summary>
        public virtual string DefaultRunSettingsFileName => "RunSettings.xml";

        /// <summary>Получить элемент</summary>
        public T GetElement<T>(string id) where T : class
        {
            // Returns null for a missing key, a null value or a value that is not a T, so callers
            // cannot tell these three cases apart.
            if (!_elements.ContainsKey(id))
                return null;
            var o = _elements[id];
            if (ReferenceEquals(null, o))
                return null;
            return _elements[id] as T;
        }

        /// <summary>To string</summary>
        public override String ToString()
        {
            // Returns AppName, which stays null until it is set.
            return AppName;
        }
        protected string _appName;
        private string _description;
        private readonly Dictionary<string, object> _elements = new Dictionary<string, object>();
        private int _controlAreaType;
        private static App _current;


        #region Инициализация

        /// <summary>Инициализация справочников</summary>
        protected abstract void InitGuides();

        /// <summary>Сохранить справочники</summary>
        protected abstract void SaveGuides();

        /// <summary>Инициализация настроек времени выполнения</summary>
        /// <param name="runSettings">Настройки выполения</param>
        protected abstract void InitializeRunSettings(BaseCommonLibrary.RunSettings runSettings);

        /// <summary>Инициализация соединения с БД</summary>
        protected abstract void InitializeDBConnection();

        /// <summary>Инициализация шлюзов</summary>
        protected abstract void InitializeDataGates();

        /// <summary>Инициализация задач</summary>
        public abstract System.Collections.Generic.List<BaseCommonLibrary.StartupTasks> GetStartupTasks();
        /// <summary>Инициализация событий</summary>
        protected abstract void InitializeEvents();

        /// <summary>Событие выхода</summary>
        public abstract bool OnShutdown();

        /// <summary>Инициализация компонентов</summary>
        public virtual void Initialize(StartupTask task = null)
        {
            this.InitGuides();

            // task is optional; when one is given, its State names each later step before that
            // step starts, while InitGuides runs before any state is set.
            if (!ReferenceEquals(null, task))
                task.State = "Соединение с БД";
            this.InitializeDBConnection();

            if (!ReferenceEquals(null, task))
                task.State = "Инициализация поставщиков данных";
            this.InitializeDataGates();
        }

        /// <summary>Выполнить задачи при запуске</summary>
        public void ExecuteStartupTasks()
        {
            // Works on Current, not necessarily on this instance, and does nothing when Current is
            // null; ExecuteTasks is called on each group in list order.
            if (ReferenceEquals(null, Current))
                return;
            var startupTasks = Current.GetStartupTasks();
            for (int j = 0; j < startupTasks.Count; j++)
            {
                BaseCommonLibrary.StartupTasks tasks = startupTasks[j];
                tasks.ExecuteTasks();
            }
        }
        #endregion
    }
}
