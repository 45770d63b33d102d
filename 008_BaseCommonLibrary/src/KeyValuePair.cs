using System;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Пара ключ значение типа string, object
    /// 
    /// Сериализуемый аналог System.Collections.Generic.KeyValuePair
    /// </summary>
    [Serializable]
    public class KeyValuePair
    {
        /// <summary>
        /// Key may be null; nothing enforces uniqueness among pairs.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Value must itself be serializable for the pair to serialize.
        /// </summary>
        public object Value { get; set; }
    }
}
