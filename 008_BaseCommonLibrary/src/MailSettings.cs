/*
 * Holds the user name, password, server address, port and email for a mail server as a Settings
 * subclass. Each property raises a change notification through RaisePropertyChangedEvent only when
 * the new value differs from the stored one. Attributes give every property a display name and an
 * order, and the class is serializable and expandable through ExpandConverter. The one-argument
 * constructor fills preset values when its argument equals one of two fixed strings. GetProperties
 * extends the base list of property names with the five mail properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Класс для хранения настроек сервера отправки почты
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class MailSettings : Settings
    {
        #region Properties

        #region MailUserName
        /// <summary>
        /// Логин
        /// </summary>
        string _password;
        [SDisplayName("Имя пользователя"), Order(0), Description("")]
        public string MailUserName
        {
            get
            {
                return _userName;
            }
            set
            {
                // For strings != compares text ordinally, so assigning the same text again raises
                // no notification; every setter below follows this pattern.
                if (_userName != value)
                {
                    _userName = value;
                    // The string passed is the property's own name, so renaming the property
                    // without editing this literal leaves the notification under the old name.
                    RaisePropertyChangedEvent("MailUserName");
                }
            }
        }
        #endregion

        #region MailPassword
        /// <summary>
        /// Пароль
        /// </summary>
        [SDisplayName("Пароль"), Order(1), Description("")]
        public string MailPassword
        {
            get
            {
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChangedEvent("MailPassword");
                }
            }
        }
        #endregion

        #region ServerAdress
        /// <summary>
        /// Адрес SMTP сервера
        /// </summary>
        string _userName;
        string _serverAdress;
        [SDisplayName("Адрес сервера"), Description(""), Order(2)]
        public string MailServerAdress
        {
            get
            {
                return _serverAdress;
            }
            set
            {
                if (_serverAdress != value)
                {
                    _serverAdress = value;
                    RaisePropertyChangedEvent("MailServerAdress");
                }
            }
        }
        #endregion

        #region ServerPort
        /// <summary>
        /// Порт сервера
        /// </summary>
        int _port;
        /// <summary>
        /// An int field, so the port is 0 until it is set.
        /// </summary>
        [SDisplayName("Порт"), Description(""), Order(3)]
        public int MailServerPort
        {
            get
            {
                return _port;
            }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    RaisePropertyChangedEvent("MailServerPort");
                }
            }
        }
        #endregion

        #region Email

        string _email;
        [SDisplayName("Email"), Order(3), Description("")]
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    RaisePropertyChangedEvent("Email");
                }
            }
        }
        #endregion

        #endregion

        #region Ctor
        /// <summary>
        /// Конструктор
        /// </summary>
        public MailSettings() { }
        /// <summary>
        /// Конструктор со значениями по умолчанию
        /// </summary>
        /// <param name="user"></param>
        public MailSettings(string user)
        {
            // The two checks are independent but test different fixed values, so at most one block
            // runs. Any other argument, including null, leaves every string null and the port 0.
            if (user == "MelrivoPop")
            {
                _userName = "mailuser";
                _password = "PASSWORD_PLACEHOLDER";
                _serverAdress = "pop.yandex.ru";
                _port = 110;
                // Email is assigned through its property, while the other values go straight to
                // the fields, so only this assignment passes the change check and raises
                // RaisePropertyChangedEvent.
                Email = "mailuser@mailbox.example";
            }
            if (user == "MelrivoSMTP")
            {
                Email = "mailuser@mailbox.example";
                _userName = "mailuser";
                _password = "PASSWORD_PLACEHOLDER";
                _serverAdress = "smtp.yandex.ru";
                _port = 25;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Вывести список свойств
        /// </summary>
        /// <returns></returns>
        public override List<string> GetProperties()
        {
            // Starts from the base class list and appends the five mail property names. These
            // literals repeat the property names, so renaming a property means editing them here
            // too.
            List<string> strLst = base.GetProperties();
            strLst.Add("MailUserName");
            strLst.Add("Email");
            strLst.Add("MailServerAdress");
            strLst.Add("MailServerPort");
            strLst.Add("MailPassword");
            return strLst;
        }
        /// <summary>
        /// Перегруженная функция ToString класса
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The text includes the user name, email, server address and port but leaves out the
            // password.
            return string.Format("UserName: {0}, Email: {1}, ServerAdress: {2}, Port: {3}",
            _userName, _email, _serverAdress, _port);
        }
        #endregion

    }
}
