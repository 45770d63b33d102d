using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Содержит сведения о справочной информации
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Guides
    {
        /// <summary>
        /// Карта
        /// </summary>
        public Map Map
        {
            // Reference data for the flight plan: the map, companies, their fleets and aircraft
            // types, grouped so they can be shown and edited as one expandable object.
            get; set;
        }
        /// <summary>
        /// Список компаний
        /// </summary>
        public List<Company> CompaniesList
        {
            get; set;
        }
        /// <summary>
        /// Список парков для этих компаний
        /// </summary>
        public List<Fleet> FleetList
        {
            get; set;
        }
        /// <summary>
        /// Список типов воздушных судов
        /// </summary>
        public List<AircraftType> TypesList
        {
            get; set;
        }
        /// <summary>
        /// A shared instance of the reference data. This class only stores it and does not fill it.
        /// </summary>
        public static Guides MergedGuides
        {
            get; set;
        }

        /// <summary>
        /// Поиск объекта по его ObjectId среди объектов, содержащихся в данной карте, метеосводках, типах ВС,
        /// компаниях и контактах электронной почты.
        /// </summary>
        /// <param name="objectId">Искомый ObjectId</param>
        /// <param name="map">
        /// Карта, в которой нужно искать. Если задано nul, то искать в текущей активной карте (Map.Current)
        /// </param>
        /// <returns>Найденный объект</returns>
        public static UniqueObject FindByObjectId(long objectId, Map map = null)
        {
            // The sources are searched in a fixed order, and the first match wins. If several
            // sources share an ObjectId, the earlier source hides the later ones, so reordering
            // these blocks changes the result. Returns null when nothing matches.
            UniqueObject result = null;
            // Карта
            if (Object.ReferenceEquals(null, map))
            {
                // A null map means the currently active map. If Map.Current is also null, the map
                // search is skipped and the other sources are still searched.
                Map current = Map.Current;
                map = current;
            }
            // The result check is always true here. It keeps this block in the same form as the
            // ones below.
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, map))
            {
                result = map.FindByObjectId(objectId, true, true, true, true);
            }
            // Один из метеоэлементов
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, MeteoGridCell.Cells))
            {
                // Each global list may still be null, for example before it has been loaded, so a
                // null list is skipped rather than dereferenced.
                result = MeteoGridCell.Cells.Find(o => o.ObjectId == objectId);
            }
            // Типы воздушных судов
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, AircraftType.Types))
            {
                result = AircraftType.Types.Find(o => o.ObjectId == objectId);
            }
                // Категории воздушных судов
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, AircraftType.Categories))
            {
                result = AircraftType.Categories.Find(o => o.ObjectId == objectId);
            }
            // Компании
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, Company.Companies))
            {
                result = Company.Companies.Find(o => o.ObjectId == objectId);
            }
            // Контакты электронной почты
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, EMailContact.Contacts))
            {
                result = EMailContact.Contacts.Find(o => o.ObjectId == objectId);
            }
            // Пояснения на карте
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, Note.Notes))
            {
                result = Note.Notes.Find(o => o.ObjectId == objectId);
            }
            // NOTAM
            if (Object.ReferenceEquals(null, result) && !Object.ReferenceEquals(null, RestrictionsManager.Notams))
            {
                result = RestrictionsManager.Notams.Find(o => o.ObjectId == objectId);
            }
            return result;
        }
    }
}
