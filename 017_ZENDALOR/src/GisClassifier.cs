/*
 * Maps the object names found on GIS map layers to GisMapObjectType categories and to integer IDs,
 * keeping one shared classifier in a static field. The static constructor first tries to
 * deserialize that classifier from an XML file in the GIS folder. If that fails, it builds one
 * from the Khabarovsk5 name set and writes it back. Each built-in loader walks the enum and passes
 * per-type name lists to AppendNames. AppendNames normalizes the names, drops any already known,
 * appends the rest to the ID list and adds them to a per-type search string joined by CR-LF. IDs
 * are list positions, and types are found by substring search in those strings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Классификатор карты
    /// </summary>
    [Serializable]
    public class GisClassifier
    {
        // Объект GisClassifier
        private static GisClassifier _current = null;

        /// <summary>
        /// Shared classifier used by the lookups. It is first set inside the static constructor, so
        /// the first read of this property runs the load-or-build sequence before the getter
        /// returns.
        /// </summary>
        public static GisClassifier Current
        {
            get { return _current; }
            // Assigning replaces the instance that SaveClassifier writes and that the built-in
            // loaders append to. After a null assignment, those loaders would throw
            // NullReferenceException at _current.AppendNames.
            set { _current = value; }
        }

        #region Переменные

        /// <summary>
        /// Все имена
        /// </summary>
        private List<string> _allNames = new List<string>();

        /// <summary>
        /// Все имена по типам с разделителем
        /// </summary>
        private List<Pair<GisMapObjectType, string>> _typeNamesSearchString = new List<Pair<GisMapObjectType, string>>();

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        public GisClassifier() { }

        /// <summary>
        /// Статичный конструктор
        /// </summary>
        static GisClassifier()
        {
            // The runtime runs this body once, before the first use of the type. The field
            // initializer setting _current to null has already run, so a successful load leaves
            // the deserialized object in place and the block below is skipped.
            if (!LoadClassifier())
            {
                // Reached when the file is missing or could not be read. LoadClassifier leaves
                // _current untouched on failure, so a fresh empty instance is needed before any
                // names can be appended.
                _current = new GisClassifier();
                // Fills the new instance type by type, in the order EnumHandler.GetEnumValues
                // returns them. That order fixes the ID each name receives, because an ID is the
                // name's index in AllNames.
                Khabarovsk5();
                // Writes the built set to the default file so the next start takes the load path.
                // Its result is not checked, so a failed write is only logged and the in-memory
                // classifier is still used.
                SaveClassifier();
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Загрузить классификатор
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns></returns>
        public static bool LoadClassifier(string fileName = "Classifier.xml")
        {
            // The file is looked up in the GIS folder named in settings. This line and the
            // existence check sit outside the try, so an exception here, for example from
            // Path.Combine with a null folder, reaches the caller instead of returning false.
            // Inside the static constructor it would surface as a TypeInitializationException.
            string fullName = Path.Combine(Utils.Settings.PathToGis, fileName);

            // A missing file returns false without logging. This is the first-run case that makes
            // the static constructor build the default set.
            if (File.Exists(fullName))
            {
                try
                {
                    // On success the deserialized object replaces the shared instance outright,
                    // including its AllNames order. IDs then come from the file, not from any
                    // built-in loader.
                    _current = StaticSerializer.DeserializeFromXml<GisClassifier>(fullName);
                    return true;
                }
                catch (Exception e)
                {
                    // Any deserialization error is logged and swallowed. _current keeps whatever
                    // it held before, which is null during the first load.
                    Utils.Log.Add(e);
                }
            }
            // A false result means _current was not replaced.
            return false;
        }

        /// <summary>
        /// Сохранить классификатор
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns></returns>
        public static bool SaveClassifier(string fileName = "Classifier.xml")
        {
            // Uses the same folder and default name as LoadClassifier, so a save with no argument
            // writes the file the next default load reads.
            string fullName = Path.Combine(Utils.Settings.PathToGis, fileName);

            try
            {
                // Writes the shared instance, not any other GisClassifier object. Callers must
                // assign Current first to save a different one.
                StaticSerializer.SerializeToXml(fullName, _current);
                return true;
            }
            catch (Exception e)
            {
                // Write errors are logged and reported as false rather than thrown.
                Utils.Log.Add(e);
            }

            return false;
        }

        /// <summary>
        /// Загрузить классификатор, по умолчанию
        /// </summary>
        private static void Russia10()
        {
            // Пройтись по всем поименованным типам карты
            foreach (GisMapObjectType type in EnumHandler.GetEnumValues(typeof(GisMapObjectType)))
            {
                // Пропустить, если это тип None
                if (type == GisMapObjectType.None) continue;

                // Создать список имен
                List<string> names = new List<string>();

                // Добавить имена
                switch (type)
                {
                    // Russia10 fills the shared instance with a country-wide name set. Here, as in
                    // the other loaders, each case only chooses names. AppendNames lowercases and
                    // trims them and skips any name already known under any type, so the first
                    // type to claim a name keeps it. Run after another loader on the same
                    // instance, this one only adds names that loader lacked.
                    case GisMapObjectType.Forest:
                        names.Add("леса густые высокие (обычные)");
                        break;

                    // The twelve entries are six names, each written once in upper case and once
                    // in lower case. After lowercasing they collapse to six, so Highway gains at
                    // most six IDs here.
                    case GisMapObjectType.Highway:
                        names.Add("Главные автомобильные дороги");
                        names.Add("АВТОМАГИСТРАЛИ(действующие)");
                        names.Add("УСОВЕРШЕНСТВОВАН.ШОССЕ(дейст.");
                        names.Add("МАГИСТРАЛ. ФЕДЕРАЛЬНЫЕ АВТОДОР.");
                        names.Add("АВТОДОРОГИ,ШОССЕ(действующие)");
                        names.Add("ПРОЧИЕ ФЕДЕРАЛЬНЫЕ ДОРОГИ");
                        names.Add("усовершенствован.шоссе(дейст.");
                        names.Add("автодороги,шоссе(действующие)");
                        names.Add("главные автомобильные дороги");
                        names.Add("прочие федеральные дороги");
                        names.Add("магистрал. федеральные автодор.");
                        names.Add("автомагистрали(действующие)");
                        break;

                    case GisMapObjectType.EarthRoad:
                        names.Add("СТРОЯЩИЕСЯ ДОРОГИ");
                        names.Add("грунтовые проселочные дороги");
                        break;

                    case GisMapObjectType.ImproveEarthRoad:
                        names.Add("улучшенные грунтовые дороги");
                        break;

					// Mixed-case pairs collapse the same way, so these five entries give three
					// names.
					case GisMapObjectType.Railroad:
						names.Add("Магистральные жел дороги");
						names.Add("Прочие железные дороги");
						names.Add("ЖЕЛ/ДОРОГИ ШИРОКОКОЛ.(дейст.)");
						names.Add("прочие железные дороги");
						names.Add("магистральные жел дороги");
						break;

                    // Seven entries reduce to three: "озера", "озера(с постоян.берег.линией)" and
                    // "водохранилища(действ.)". Because GetTypeByName matches substrings, any
                    // query that is a fragment of these, such as "озер", also resolves to Lake
                    // unless an earlier entry matches first.
                    case GisMapObjectType.Lake:
						names.Add("Озера");
                        names.Add("ОЗЕРА(с постоян.берег.линией)");
                        names.Add("ОЗЕРА");
                        names.Add("ВОДОХРАНИЛИЩА(действ.)");
                        names.Add("озера(с постоян.берег.линией)");
                        names.Add("озера");
                        names.Add("водохранилища(действ.)");
                        break;

                    // The brace suffixes are plain text and become part of the name, so the three
                    // "архипелаги,острова,рифы" variants stay three distinct IDs. The nine entries
                    // yield six names.
                    case GisMapObjectType.Island:
						names.Add("АРХИПЕЛАГИ,ОСТРОВА,РИФЫ {10}");
						names.Add("ПОЛУОСТРОВА");
						names.Add("МЫС");
						names.Add("ОСТРОВА");
                        names.Add("АРХИПЕЛАГИ,ОСТРОВА,РИФЫ {11}");
                        names.Add("АРХИПЕЛАГИ,ОСТРОВА,РИФЫ {13}");
                        names.Add("архипелаги,острова,рифы {11}");
                        names.Add("архипелаги,острова,рифы {13}");
                        names.Add("архипелаги,острова,рифы {10}");
                        break;

                    // This set splits settlement names differently from Khabarovsk5: "поселки
                    // сельского типа" is a Quarter name here but a Settlement name there. The type
                    // returned for it therefore depends on which loader built the classifier.
                    case GisMapObjectType.Settlement:
                        names.Add("пст и отдельные строения {4}");
                        names.Add("прочие города и пгт{2}");
                        break;

                    case GisMapObjectType.Quarter:
                        names.Add("поселки сельского типа");
                        names.Add("территория города");
                        names.Add("части населенного пункта");
                        names.Add("города и поселки гор./типа");
                        names.Add("города малые и пгт");
						names.Add("города (менее 2т.жит.) {3}");
						names.Add("постоянные стоянки юрт,чумов");
                        break;

                    // Twelve entries give seven names, because the lowercase repeats add nothing
                    // new.
                    case GisMapObjectType.River:
						names.Add("РЕКИ(площадные,постоянные)");
                        names.Add("РЕКИ(постоянные)");
                        names.Add("РЕКИ");
                        names.Add("РЕКИ (КРУПНЫЕ)");
                        names.Add("КАНАЛЫ (наземные,несудоходные");
                        names.Add("КАНАЛЫ (наземные,судоходные)");
                        names.Add("ОБ-ТЫ ГИДР.РЕКИ (КРУП.)");
                        names.Add("реки(постоянные)");
						names.Add("реки(площадные,постоянные)");
                        names.Add("реки");
                        names.Add("реки (крупные)");
                        names.Add("каналы (наземные,несудоходные");
                        break;

                    // Twelve depth-band names plus the plain one, with the lowercase repeats
                    // adding nothing. A query of "океаны и моря" matches this entry's search
                    // string as a substring, so it resolves to SeaOrOcean.
                    case GisMapObjectType.SeaOrOcean:
                        names.Add("ОКЕАНЫ И МОРЯ, 0...-200 М");
                        names.Add("ОКЕАНЫ И МОРЯ");
                        names.Add("ОКЕАНЫ И МОРЯ, -4000...-5000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -3000...-4000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -2000...-3000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -1000...-2000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -500...-1000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -200...-500 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -5000...-6000 М");
                        names.Add("ОКЕАНЫ И МОРЯ, -6000...-7000 М");
						names.Add("ОКЕАНЫ И МОРЯ, -7000...-8000 М");
						names.Add("ОКЕАНЫ И МОРЯ, -8000...-9000 М");
						names.Add("ОКЕАНЫ И МОРЯ, -9000...-10000 М");
						names.Add("океаны и моря");
						names.Add("океаны и моря, -200...-500 м");
						names.Add("океаны и моря, 0...-200 м");
						break;

                    // Types with no names still reach AppendNames with an empty list, which gives
                    // them a search string of only the delimiter. Since queries are trimmed, such
                    // a type can be returned by GetTypeByName only for an empty query.
                    case GisMapObjectType.GasPipeline:
                        break;

                    case GisMapObjectType.OilPipeline:
                        break;

                    case GisMapObjectType.TransmissionFacilities:
                        break;

                    case GisMapObjectType.Glade:
                        break;

                    case GisMapObjectType.Bridge:
                        // Lowercase "мосты" here and uppercase "МОСТЫ" in Khabarovsk5 become the
                        // same stored name once normalized.
                        names.Add("мосты");
                        break;

                    case GisMapObjectType.Isoline:
                        // This set has only one contour name. Any other contour layer resolves to
                        // None unless its query is a fragment of some stored search string.
                        names.Add("ГОРИЗОНТАЛИ ОСНОВНЫЕ");
                        break;

                    case GisMapObjectType.Captions:
                        // Height, sea, state and relief labels all map to Captions, so
                        // GetTypeByName treats each of them as a caption layer.
                        names.Add("ОТМЕТКИ ВЫСОТ");
                        names.Add("ПОДПИСИ ОКЕАНОВ И МОРЕЙ");
                        names.Add("ПОДПИСЬ ГОСУДАРСТВО1");
                        names.Add("ПОДПИСЬ ГОСУДАРСТВО2");
                        names.Add("ПОДПИСЬ ГОСУДАРСТВА3");
                        names.Add("ПОДПИСИ ИЗОБАТ");
                        names.Add("ПОДПИСИ ВЫСОТ");
                        names.Add("ПОДПИСИ ГОРИЗОНТАЛЕЙ");
                        names.Add("НАЗВАНИЯ ПРОЛИВОВ, ЗАЛИВОВ");
                        names.Add("НАЗВАНИЯ РАВН., НАГОРИЙ, ПЛАТО.");
                        names.Add("НАЗВАНИЯ ФОРМ РЕЛЬЕФА {15}");
                        names.Add("НАЗВАНИЯ ВЕРШИН,ГОР,ПЕРЕВ.{22");
                        names.Add("НАЗВАНИЯ ГОРНЫХ МАССИВОВ");
                        names.Add("НАЗВАНИЯ ХРЕБТОВ, КРЯЖЕЙ...");
                        break;
                }

                // Провести добавление имен
                _current.AppendNames(type, names);
            }
        }

        /// <summary>
        /// Загрузить классификатор, 1:500 000, Хабаровск
        /// </summary>
        private static void Khabarovsk5()
        {
            // Пройтись по всем поименованным типам карты
            foreach (GisMapObjectType type in EnumHandler.GetEnumValues(typeof(GisMapObjectType)))
            {
                // Пропустить, если это тип None
                if (type == GisMapObjectType.None) continue;

                // Создать список имен
                List<string> names = new List<string>();

                // Добавить имена
                switch (type)
                {
                    // Khabarovsk5 is the set the static constructor builds when no file loads. On
                    // an empty classifier this case yields the search string
                    // "\r\nшоссе\r\nусовершенствованные шоссе\r\nусовершенствован.шоссе
                    // (стр.)\r\nшоссе ( строящиеся )". The inner spaces of the last name survive
                    // because Trim only touches the ends.
                    case GisMapObjectType.Highway:
                        names.Add("шоссе");
                        names.Add("усовершенствованные шоссе");
                        names.Add("усовершенствован.шоссе (стр.)");
                        names.Add("шоссе ( строящиеся )");
                        break;

                    // The mixed-case entries are lowercased like all others. For example, "зимние
                    // дороги(зимники,автозим)" is what gets stored and matched.
                    case GisMapObjectType.EarthRoad:
                        names.Add("полевые и лесные дороги");
						names.Add("грунтовые проселочные дороги");
                        names.Add("КАРАВАННЫЕ ПУТИ,ВЬЮЧНЫЕ ТРОПЫ");
                        names.Add("ЗИМНИЕ ДОРОГИ(зимники,автозим)");
                        break;

                    case GisMapObjectType.ImproveEarthRoad:
                        names.Add("улучшенные грунтовые дороги");
                        names.Add("улучшенные грунт.дороги (стр.)");
                        break;

                    case GisMapObjectType.Railroad:
                        names.Add("железные дороги ширококолейные");
                        names.Add("ЖЕЛЕЗ.ДОРОГИ ШИРОКОКОЛ.(стр.)");
                        names.Add("железные дороги узкоколейные");
                        break;

                    // The upper- and lowercase "водохранилища строящиеся" collapse, so five
                    // entries give four Lake names.
                    case GisMapObjectType.Lake:
                        names.Add("озера постоянные");
                        names.Add("озера пересыхающие");
                        names.Add("ВОДОХРАНИЛИЩА СТРОЯЩИЕСЯ");
                        names.Add("водохранилища строящиеся");
                        names.Add("водохранилища действующие");
                        break;

                    case GisMapObjectType.Island:
                        names.Add("острова");
                        break;

                    // Forest and LowForest both have names containing "леса густые". A
                    // GetTypeByName query of just that fragment returns whichever of the two types
                    // was appended first, which follows the order EnumHandler.GetEnumValues
                    // yields.
                    case GisMapObjectType.Forest:
                        names.Add("леса густые высокие (обычные)");
                        break;

                    case GisMapObjectType.LowForest:
                        names.Add("леса густые низкорослые");
                        names.Add("поросль леса");
                        names.Add("кустарники обычные (заросли)");
                        break;

                    // In this set Settlement owns "поселки сельского типа" and "части населенного
                    // пункта". The Quarter case lists only block names, so no name is dropped
                    // between these two types.
                    case GisMapObjectType.Settlement:
                        names.Add("города");
                        names.Add("поселки сельского типа");
                        names.Add("поселки городского типа (пгт)");
                        names.Add("поселки дачного типа");
                        names.Add("части населенного пункта");
                        names.Add("дачные и садовые участки");
                        break;

                    // The fourteen block names are all distinct, so each gets an ID unless an
                    // earlier type already claimed it.
                    case GisMapObjectType.Quarter:
                        names.Add("кварталы пл.застр.мал.городов");
                        names.Add("кварталы плот.застр.круп.гор.");
                        names.Add("кварталы плотно застроен.в пгт");
                        names.Add("плотнозастр.часть кварт.в пгт");
                        names.Add("пл/зас.часть кварт.круп.городе");
                        names.Add("пл/зас.часть кварт.в дач.пос.");
                        names.Add("пл/зас.часть кварт.в пос. с/т.");
                        names.Add("кварт.п/застр.в п/с.,дач.типа");
                        names.Add("кварт.неоднор.в п/с.,дач.типа");
                        names.Add("кварт.неоднор.застр.круп.гор.");
                        names.Add("кварталы неоднород.застр.в пгт");
                        names.Add("кварталы редко застроенные");
                        names.Add("кварталы незастроенные");
                        names.Add("незастроенная часть квартала");
                        break;

                    // Industrial sites, power stations, stations and platforms all resolve to
                    // Building here. Entries with a trailing space, such as "МАЯКИ ", are trimmed
                    // before storage, so GetIdByName("маяки") finds them.
                    case GisMapObjectType.Building:
                        names.Add("отдельные строения");
                        names.Add("отд.строен.невыд.неориент.(4)");
                        names.Add("отд.строен.невыд.ориентиры (5)");
                        names.Add("отдельные дворы (хутора)");
                        names.Add("ПРОМ.ПРЕДПРИЯТИЯ БЕЗ ТРУБ");
                        names.Add("ПРОМ.ПРЕДПРИЯТИЯ БЕЗ ТРУБ (5)");
                        names.Add("ПРОМ.ПРЕДПРИЯТИЯ С ТРУБАМИ");
                        names.Add("ЗАВОДСКИЕ И ФАБРИЧНЫЕ ТРУБЫ");
                        names.Add("СООРУЖЕНИЯ БАШЕННОГО ТИПА");
                        names.Add("МАЯКИ ");
                        names.Add("ГИДРОЭЛЕКТРОСТАНЦИИ ");
                        names.Add("ЭЛЕКТРОСТАНЦИИ ГИДРОАККУМУЛИР.");
                        names.Add("ЭЛЕКТРИЧЕСКИЕ ПОДСТАНЦИИ ");
                        names.Add("ЭЛЕКТРОСТАНЦИИ ТЕПЛОВЫЕ");
                        names.Add("ЗДАНИЯ ПРОМ.И С/ХОЗ.НАЗНАЧ.(4)");
                        names.Add("ЗДАНИЯ ПРОМ.И С/ХОЗ.НАЗНАЧЕНИЯ");
                        names.Add("ЗДАНИЯ ПРОМ.И С/ХОЗ.НАЗНАЧ.(5)");
                        names.Add("ЗДАНИЯ СОЦ.-КУЛЬТУР.НАЗНАЧ.(4)");
                        names.Add("ЗДАНИЯ СОЦ.-КУЛЬТУР.НАЗНАЧЕНИЯ");
                        names.Add("ЗДАНИЯ СОЦ.-КУЛЬТУР.НАЗНАЧ.(5)");
                        names.Add("ПРОЧИЕ СОЦ.-КУЛЬТУРНЫЕ ОБЪЕКТЫ");
                        names.Add("ПРОЧИЕ СОЦ.-КУЛЬТУР.ОБЪЕКТЫ(4)");
                        names.Add("ПРОЧИЕ СОЦ.-КУЛЬТУР.ОБЪЕКТЫ(5)");

                        // In this set, railway stations and platforms are grouped with buildings
                        // rather than given a type of their own.
                        names.Add("СТАНЦИИ (располож.неизвестно)");
                        names.Add("СТАНЦИИ (сбоку путей) ");
                        names.Add("СТАНЦИИ НА УЗКОКОЛЕЙНОЙ Ж/Д");
                        names.Add("ПЛАТФОРМЫ ");

                        names.Add("МЕТЕОРОЛОГИЧЕСКИЕ СТАНЦИИ");
                        break;

                    // River also covers brooks and canals here, and all fourteen entries are
                    // distinct after lowercasing.
                    case GisMapObjectType.River:
                        names.Add("реки постоянные");
                        names.Add("реки постоянные (менее 60м)");
                        names.Add("реки постоянные (от60 до300м)");
                        names.Add("реки подзем.пропад.(менее 60м)");
                        names.Add("реки пересыхающие (менее 60м)");
                        names.Add("реки пересыхающие");
                        names.Add("реки по наледи");
                        names.Add("ручьи постоянные");
                        names.Add("ручьи пересыхающие");
                        names.Add("ручьи подземные и пропадающие");
                        names.Add("каналы морские");
                        names.Add("каналы несудоходные(менее 20м)");
                        names.Add("КАНАЛЫ НЕСУДОХОД.(от20 до 60м)");
                        names.Add("каналы стр.несудоход.менее 60м");
                        break;

                    // This set has a single sea name. A longer query such as "океаны и моря,
                    // 0...-200 м" is not a substring of "\r\nокеаны и моря", so it yields None
                    // unless another entry contains it.
                    case GisMapObjectType.SeaOrOcean:
                        names.Add("океаны и моря");
                        break;

                    // GasPipeline has no names in this set but still gets an entry whose search
                    // string is only the delimiter.
                    case GisMapObjectType.GasPipeline:
                        break;

                    case GisMapObjectType.OilPipeline:
                        names.Add("нефтепроводы подземные");
                        names.Add("нефтепроводы подводные");
                        break;

                    case GisMapObjectType.TransmissionFacilities:
                        names.Add("лэп (на металл.или ж/б опорах)");
                        break;

                    case GisMapObjectType.Glade:
                        names.Add("просеки");
                        break;

                    case GisMapObjectType.Bridge:
                        // Three bridge names. The plain "мосты" is a substring of the other two,
                        // so the query "мосты" resolves to Bridge by substring search and to the
                        // plain name's ID through GetIdByName.
                        names.Add("МОСТЫ");
                        names.Add("МОСТЫ (менее 50м)");
                        names.Add("МОСТЫ (от 50 до 800м)");
                        break;

                    case GisMapObjectType.Isoline:
                        // Contour lines and hachures all resolve to Isoline.
                        names.Add("ГОРИЗОНТ.УТОЛЩЕН.НА СК.ОСЫПЯХ");
                        names.Add("ГОРИЗОНТАЛИ ДОПОЛНИТЕЛЬНЫЕ");
                        names.Add("ГОРИЗОНТАЛИ ОСНОВНЫЕ НА СУШЕ");
                        names.Add("ГОРИЗОНТАЛИ ОСНОВНЫЕ ПОД ВОДОЙ");
                        names.Add("ГОРИЗОНТАЛИ УТОЛЩЕННЫЕ НА СУШЕ");
                        names.Add("БЕРГШТРИХИ");
                        break;

                    case GisMapObjectType.Rock:
                        names.Add("СКАЛЫ И СКАЛИСТЫЕ ОБРЫВЫ");
                        names.Add("СКАЛЫ-ОСТАНЦЫ");
                        break;

                    case GisMapObjectType.Captions:
                        // Geographic name layers, height and depth marks, and explanatory labels
                        // all map to Captions. Each distinct suffix, such as "1.3" versus "1.3V",
                        // yields a separate name and ID.
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Д-432) 1.5");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Д-432) 1.8");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Д-432) 3.8V");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Р-152) 1.4");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Р-152) 1.6");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Р-152) 1.8");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Р-152) 1.8V");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Ч-122) 2.6");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Ч-122) 3.2");
                        names.Add("ГЕОГРАФ.НАЗВАН.(Т-132син.)1.3");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.1.3V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.1.4V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.1.6V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.1.8V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.2.0V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.2.1V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.2.4V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.2.6V");
                        names.Add("ГЕОГРАФ.НАЗВАН.Бм-431 син.3.6V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.3");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.3V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.5");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.5V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.6V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 1.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 2.1V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 2.4V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 3.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Бм-431) 4.4V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-231) 1.3");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-231) 1.3V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-231) 1.5V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-231) 1.8");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-231) 1.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-431) 1.6V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-431) 2.1V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-431) 2.4V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-431) 2.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Д-431) 3.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (До-431) 1.3");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (До-431)1.5V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (До-431)1.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Р-131) 1.3");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Р-131) 2.1");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 1.3V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 1.6");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 1.8");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 2.4");
                        // Height marks are Captions in this set but Isoline in Penza5. The type
                        // for "отметки высот прочие" therefore depends on which loader produced
                        // the classifier.
                        names.Add("ОТМЕТКИ ВЫСОТ ВЫДАЮЩИЕСЯ");
                        names.Add("ОТМЕТКИ ВЫСОТ КОМАНДНЫЕ");
                        names.Add("ОТМЕТКИ ВЫСОТ ПРОЧИЕ");
                        names.Add("ОТМЕТКИ ВЫСОТ У ОРИЕНТИРА");
                        names.Add("ОТМЕТКИ ГЛУБИН");
                        names.Add("ПОДПИСИ ХАРАК.Т-132 оранж.1.4V");
                        names.Add("ПОДПИСИ ХАРАК.Т-132 оранж.1.7V");
                        names.Add("ПОДПИСИ ХАРАКТЕР. Р-152 ф.2.3V");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Бм-431) 1.3");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Т-132) 1.3");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Т-132) 1.3V");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Т-132) 1.5");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Т-132) 2.5");
                        names.Add("ПОДПИСИ ХАРАКТЕР.(Т-132) 3.0.");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132кор.1.3");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132кор.1.3V");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132син.1.3");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132син.1.3V");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132син.1.5");
                        names.Add("ПОЯСНИТ. ПОДПИСИ (Т-132) 1.3");
                        names.Add("ПОЯСНИТ. ПОДПИСИ (Т-132) 1.3V");
                        names.Add("ПОЯСНИТ.ПОДПИСИ (Бм-431) 1.3");
                        names.Add("ПОЯСНИТ.ПОДПИСИ (Бм-431) 1.3V");
                        names.Add("ПОЯСНИТ.ПОДПИСИ (Д-231) 1.8V");
                        names.Add("ПОЯСНИТ.ПОДПИСИ (Р-131) 1.3");
                        names.Add("ПОЯСНИТ.ПОДПИСИ (Р-131) 1.5V");
                        names.Add("ПОЯСНИТ.ПОДПИСИ Бм-431син.1.3");
                        names.Add("ПОЯСНИТ.ПОДПИСИ Т-132син.1.3");
                        break;

                    case GisMapObjectType.Bog:
                        // After lowercasing, "участки (проходимых) болот" equals the Bog name
                        // Penza5 writes in lowercase. Classifiers built by either loader thus
                        // store the same text for it.
                        names.Add("БОЛОТА НЕПРОХОДИМЫЕ");
                        names.Add("УЧАСТКИ (ПРОХОДИМЫХ) БОЛОТ");
                        break;
                }

                // Провести добавление имен
                _current.AppendNames(type, names);
            }

            // Имена для GPS
            List<string> list = new List<string>();
            // This runs once, after the loop. "пункты ггс" is therefore added to the Captions
            // entry already created inside the loop: AppendNames takes its existing-entry branch
            // and extends that search string. The name gets the next ID after every name added in
            // the loop.
            list.Add("ПУНКТЫ ГГС");
            _current.AppendNames(GisMapObjectType.Captions, list);
        }

        /// <summary>
        /// Загрузить классификатор, 1:500 000, Пенза
        /// </summary>
        private static void Penza5()
        {
            // Пройтись по всем поименованным типам карты
            foreach (GisMapObjectType type in EnumHandler.GetEnumValues(typeof(GisMapObjectType)))
            {
                // Пропустить, если это тип None
                if (type == GisMapObjectType.None) continue;

                // Создать список имен
                List<string> names = new List<string>();

                // Добавить имена
                switch (type)
                {
                    // Penza5 builds the same kind of set for another map region. Its Highway names
                    // are the four Khabarovsk5 uses but in a different order, so their IDs differ
                    // between classifiers built by the two loaders.
                    case GisMapObjectType.Highway:
                        names.Add("усовершенствован.шоссе (стр.)");
                        names.Add("усовершенствованные шоссе");
                        names.Add("шоссе");
                        names.Add("шоссе ( строящиеся )");
                        break;

                    case GisMapObjectType.EarthRoad:
                        names.Add("грунтовые проселочные дороги");
                        names.Add("полевые и лесные дороги");
                        break;

                    case GisMapObjectType.ImproveEarthRoad:
                        names.Add("улучшенные грунтовые дороги");
                        break;

                    case GisMapObjectType.Railroad:
                        names.Add("железные дороги узкоколейные");
                        names.Add("железные дороги ширококолейные");
                        break;

                    case GisMapObjectType.Lake:
                        names.Add("водохранилища действующие");
                        names.Add("озера пересыхающие");
                        names.Add("озера постоянные");
                        break;

                    case GisMapObjectType.Island:
                        names.Add("острова");
                        break;

                    // "НЕБОЛЬШИЕ ПЛОЩАДИ ЛЕСА (КОЛКИ)" adds a second Forest name, stored in
                    // lowercase.
                    case GisMapObjectType.Forest:
                        names.Add("леса густые высокие (обычные)");
                        names.Add("НЕБОЛЬШИЕ ПЛОЩАДИ ЛЕСА (КОЛКИ)");
                        break;

                    case GisMapObjectType.LowForest:
                        names.Add("леса густые низкорослые");
                        names.Add("поросль леса");
                        names.Add("кустарники обычные (заросли)");
                        // Fruit and citrus gardens count as LowForest in this set. The trailing
                        // space is trimmed.
                        names.Add("САДЫ ФРУКТОВЫЕ И ЦИТРУСОВЫЕ ");
                        break;

                    // Settlement is limited to three names here. "части населенного пункта" moves
                    // to Quarter in this set, so its type differs from the Khabarovsk5 classifier.
                    case GisMapObjectType.Settlement:
                        names.Add("города");
                        names.Add("поселки городского типа (пгт)");
                        names.Add("поселки сельского типа");
                        break;

                    case GisMapObjectType.Quarter:
                        names.Add("кварт.неоднор.в п/с.,дач.типа");
                        names.Add("кварт.п/застр.в п/с.,дач.типа");
                        names.Add("кварталы незастроенные");
                        names.Add("кварталы пл.застр.мал.городов");
                        names.Add("кварталы плот.застр.круп.гор.");
                        names.Add("кварталы плотно застроен.в пгт");
                        names.Add("кварталы редко застроенные");
                        names.Add("незастроенная часть квартала");
                        // "отдельные дворы (хутора)" is a Quarter name here but a Building name in
                        // Khabarovsk5.
                        names.Add("отдельные дворы (хутора)");
                        names.Add("пл/зас.часть кварт.в дач.пос.");
                        names.Add("пл/зас.часть кварт.в пос. с/т.");
                        names.Add("РЕДКО ЗАСТР.ЧАСТЬ КВАРТАЛА");
                        names.Add("части населенного пункта");
                        break;

                    // Lowercase entries such as "заводские и фабричные трубы" end up identical to
                    // the uppercase forms in Khabarovsk5, so the normalized names match across
                    // sets.
                    case GisMapObjectType.Building:
                        names.Add("заводские и фабричные трубы");
                        names.Add("здания пром.и с/хоз.назнач.(5)");
                        names.Add("отд.строен.невыд.неориент.(4)");
                        names.Add("отд.строен.невыд.ориентиры (5)");
                        names.Add("ОТДЕЛЬН.ЦИСТЕРНЫ,БАКИ,ГАЗГОЛ.");
                        names.Add("отдельные строения");
                        names.Add("пром.предприятия без труб");
                        names.Add("пром.предприятия с трубами");
                        names.Add("СЕЛЬСКОХОЗЯЙСТВ.ПРЕДПРИЯТИЯ(5)");
                        names.Add("СКЛАДЫ ГОРЮЧЕГО (жидкого)");
                        names.Add("сооружения башенного типа");
                        names.Add("СТАНЦИИ (между путями) ");
                        names.Add("станции (сбоку путей)");
                        names.Add("станции на узкоколейной ж/д");
                        names.Add("ЦЕРКВИ,КОСТЕЛЫ,КИРХИ");
                        names.Add("электростанции тепловые");
                        names.Add("ЯКОРНЫЕ СТОЯНКИ И ПРИСТАНИ ");
                        names.Add("ТЕЛЕВИЗИОННЫЕ БАШНИ");
                        break;

                    // Seven river and canal names. "каналы несудоходные(менее 20м)" and "каналы
                    // несудоход.магист.(<20м)" differ in text and stay separate.
                    case GisMapObjectType.River:
                        names.Add("КАНАЛЫ НЕСУДОХОД.МАГИСТ.(<20м)");
                        names.Add("каналы несудоходные(менее 20м)");
                        names.Add("реки пересыхающие (менее 60м)");
                        names.Add("реки подзем.пропад.(менее 60м)");
                        names.Add("реки постоянные");
                        names.Add("реки постоянные (менее 60м)");
                        names.Add("реки постоянные (от60 до300м)");
                        break;

                    // SeaOrOcean, and Rock below, get no names in this set. They still receive
                    // entries containing only the delimiter.
                    case GisMapObjectType.SeaOrOcean:
                        break;

                    case GisMapObjectType.GasPipeline:
                        // Of the three loaders, only this one gives GasPipeline names.
                        names.Add("ГАЗОПРОВОДЫ НАЗЕМНЫЕ");
                        names.Add("ГАЗОПРОВОДЫ ПОДЗЕМНЫЕ");
                        break;

                    case GisMapObjectType.OilPipeline:
                        names.Add("нефтепроводы подземные");
                        break;

                    case GisMapObjectType.TransmissionFacilities:
                        names.Add("лэп (на металл.или ж/б опорах)");
                        break;


                    case GisMapObjectType.Glade:
                        names.Add("просеки");
                        break;

                    case GisMapObjectType.Bridge:
                        names.Add("мосты (менее 50м)");
                        names.Add("мосты (от 50 до 800м)");
                        break;

                    // Isoline here also takes earth cliffs, ravine edges and height marks, so
                    // those resolve to Isoline rather than Captions.
                    case GisMapObjectType.Isoline:
                        names.Add("горизонтали основные на суше");
                        names.Add("горизонтали утолщенные на суше");
                        names.Add("ОБРЫВЫ ЗЕМЛЯНЫЕ");
                        names.Add("БРОВКА ОВРАГА,ПРОМОИНЫ");
                        names.Add("ПРОМОИНЫ");
                        names.Add("отметки высот выдающиеся");
                        names.Add("отметки высот командные");
                        names.Add("отметки высот прочие");
                        names.Add("отметки высот у ориентира");
                        break;

                    case GisMapObjectType.Rock:
                        break;

                    case GisMapObjectType.Bog:
                        names.Add("участки (проходимых) болот");
                        break;

                    case GisMapObjectType.Captions:
                        // Entries are written partly in lowercase and partly in uppercase. Because
                        // all are normalized, lines with the same text in either case share one
                        // ID, while a different suffix such as "1.4" versus "1.4v" keeps two.
                        names.Add("географ. названия (д-432) 1.5");
                        names.Add("географ. названия (д-432) 1.8");
                        names.Add("географ. названия (д-432) 3.8v");
                        names.Add("географ. названия (р-152) 1.4");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Р-152) 1.4V");
                        names.Add("географ. названия (р-152) 1.6");
                        names.Add("географ. названия (ч-122) 2.6");
                        names.Add("географ. названия (ч-122) 3.2");
                        names.Add("ГЕОГРАФ. НАЗВАНИЯ (Ч-122) 3.8");
                        names.Add("ГЕОГРАФ.НАЗВАН.(Бм-431 т/о)1.3");
                        names.Add("ГЕОГРАФ.НАЗВАН.(Бм-431 т/о)1.5");
                        names.Add("ГЕОГРАФ.НАЗВАН.(Р-152 т/о)1.4V");
                        names.Add("ГЕОГРАФ.НАЗВАН.(Р-152 т/о)1.6");
                        names.Add("географ.назван.бм-431 син.1.4v");
                        names.Add("географ.назван.бм-431 син.1.6v");
                        names.Add("географ.назван.бм-431 син.1.8v");
                        names.Add("географ.назван.бм-431 син.2.1v");
                        names.Add("географ.названия (бм-431) 1.3");
                        names.Add("географ.названия (бм-431) 1.3v");
                        names.Add("географ.названия (бм-431) 1.5");
                        names.Add("географ.названия (бм-431) 1.5v");
                        names.Add("географ.названия (д-231) 1.3");
                        names.Add("географ.названия (д-231) 1.3v");
                        names.Add("географ.названия (д-231) 1.8");
                        names.Add("географ.названия (д-431) 1.6v");
                        names.Add("географ.названия (д-431) 2.8v");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Р-131) 1.6");
                        names.Add("географ.названия (р-131) 2.1");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Р-131) 2.6");
                        names.Add("географ.названия (т-132) 1.6");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 1.6V");
                        names.Add("географ.названия (т-132) 1.8");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 1.8V");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ (Т-132) 2.0");
                        names.Add("географ.названия (т-132) 2.4");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ(Р-152 т/о)1.4");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ(Т-132 т/о)1.6");
                        names.Add("ГЕОГРАФ.НАЗВАНИЯ(Т-132 т/о)1.8");
                        // The road-number label is a Caption, and its trailing space is trimmed.
                        names.Add("НОМЕР АВТОМОБИЛЬНОЙ ДОРОГИ ");
                        names.Add("подписи харак.т-132 оранж.1.4v");
                        names.Add("подписи харак.т-132 оранж.1.7v");
                        names.Add("подписи характер. р-152 ф.2.3v");
                        names.Add("подписи характер.(т-132) 1.3");
                        names.Add("подписи характер.(т-132) 1.3v");
                        names.Add("подписи характер.(т-132) 1.5");
                        names.Add("подписи характер.(т-132) 2.5");
                        names.Add("подписи характер.(т-132) 3.0.");
                        names.Add("ПОДПИСИ ХАРАКТЕР.Т-132 ф. 2.3");
                        names.Add("подписи характер.т-132кор.1.3");
                        names.Add("подписи характер.т-132кор.1.3v");
                        names.Add("подписи характер.т-132син.1.3");
                        names.Add("подписи характер.т-132син.1.5");
                        names.Add("ПОЯСНИТ. ПОДПИСИ (Д-231) 1.3");
                        names.Add("пояснит. подписи (т-132) 1.3");
                        names.Add("пояснит.подписи (бм-431) 1.3");
                        names.Add("пояснит.подписи (бм-431) 1.3v");
                        names.Add("пояснит.подписи (р-131) 1.3");
                        names.Add("пояснит.подписи (р-131) 1.5v");
                        break;
                }

                // Провести добавление имен
                _current.AppendNames(type, names);
            }
        }

        /// <summary>
        /// Все имена по типам с разделителем
        /// </summary>
        public List<Pair<GisMapObjectType, string>> TypeNamesSearchString
        {
            // Each entry pairs a type with a string that starts with CR-LF and joins that type's
            // names with CR-LF. GetTypeByName searches these strings in list order. Replacing the
            // list from outside bypasses the rule of one entry per type that AppendNames keeps.
            get { return _typeNamesSearchString; }
            set { _typeNamesSearchString = value; }
        }

        /// <summary>
        /// Все названия объектов
        /// </summary>
        public List<string> AllNames
        {
            // A name's position in this list is its ID for GetNameById and GetIdByName.
            // AppendNames only appends, so IDs already handed out stay valid while names are
            // added.
            get { return _allNames; }
            set { _allNames = value; }
        }

        /// <summary>
        /// Добавить имена
        /// </summary>
        /// <param name="type">Тип объекта</param>
        /// <param name="names">Имена</param>
        public void AppendNames(GisMapObjectType type, List<string> names)
        {
            // Создать список уникальных имен
            List<string> uniqueNames = new List<string>();
            // First pass: each name is lowercased and trimmed, then kept only if it is neither
            // already in this batch nor already known under any type. For example, "Озера",
            // "ОЗЕРА" and " озера " all become "озера", and only the first is kept.
            for (int i = 0; i < names.Count; i++)
            {
                // Изменить имя
                string name = names[i].ToLower().Trim();

                // Добавить имя в список
                if (!uniqueNames.Contains(name) && !_allNames.Contains(name))
                    uniqueNames.Add(name);
            }

            // Создать список уникальных имен, для текущего типа
            List<string> uniqueNames2 = new List<string>();
            // Second pass: each surviving name is added to AllNames, which makes its ID the next
            // index, and collected for this type's search string.
            for (int i = 0; i < uniqueNames.Count; i++)
            {
                if (!_allNames.Contains(uniqueNames[i]))
                {
                    // For example, on an empty classifier a first call with two new names gives
                    // them IDs 0 and 1, and the first new name of a later call gets ID 2.
                    _allNames.Add(uniqueNames[i]);
                    uniqueNames2.Add(uniqueNames[i]);
                }
            }

            // Names are joined with CR-LF, and a leading CR-LF is added when stored, so every name
            // in a search string follows the delimiter. For example, "реки" and "ручьи" give
            // "\r\nреки\r\nручьи".
            string delimiter = "\r\n";
            string muliNames = string.Join(delimiter, uniqueNames2);

            // Looks up this type's single entry. An entry is added only when none exists, so a
            // later call for the same type extends that entry in place. If every name was a
            // duplicate, the string still grows by a bare delimiter.
            Pair<GisMapObjectType, string> pair = _typeNamesSearchString.Find(t => t.First == type);
            // Find yields null when no entry has this type, so the first call for a type creates
            // its entry.
            if (object.ReferenceEquals(null, pair))
                _typeNamesSearchString.Add(new Pair<GisMapObjectType, string>(type, delimiter + muliNames));
            else
                pair.Second += delimiter + muliNames;
        }

        /// <summary>
        /// Получить имя по ID
        /// </summary>
        /// <param name="id">ID имени</param>
        /// <returns></returns>
        public string GetNameById(int id)
        {
            // IDs outside the list, including -1 from a failed GetIdByName, return an empty
            // string. Valid ones are normalized again, which also covers names from a loaded file
            // that were not stored normalized.
            if (id >= 0 && id < _allNames.Count)
                return _allNames[id].ToLower().Trim();

            return "";
        }

        /// <summary>
        /// Получить ID имени
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <returns></returns>
        public int GetIdByName(string name)
        {
            // Normalizes the query the same way AppendNames does, so "  ОЗЕРА " finds "озера".
            // Returns -1 when the name is unknown; a null name throws NullReferenceException at
            // ToLower.
            return _allNames.IndexOf(name.ToLower().Trim());
        }

        /// <summary>
        /// Получить классификатор типа по имени рамки
        /// </summary>
        /// <param name="name">Имя рамки</param>
        /// <returns></returns>
        public GisMapObjectType GetTypeByName(string name)
        {
            // The query is normalized like stored names, and a null name throws here.
            name = name.ToLower().Trim();

            // This is a case-insensitive substring search, not a whole-name match: the first entry
            // in list order whose search string contains the query wins. A fragment such as "леса
            // густые" can hit a different type from the one its full name belongs to. An empty
            // query after trimming matches the very first entry.
            Pair<GisMapObjectType, string> pair = _typeNamesSearchString.Find(t =>
                t.Second.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0 || t.Second.Contains(name));

            // List order follows the order in which types were first passed to AppendNames.
            if (!object.ReferenceEquals(null, pair))
                return pair.First;

            // Returned when no entry contains the query or the list is empty.
            return GisMapObjectType.None;
        }

        #endregion
    }
}
