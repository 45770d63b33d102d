/*
 * Builds flight-count reports for the selected airspace element and shows them in browser-hosted
 * table and chart windows. The n-suffixed methods create one local form per month from
 * FlyDate1List and FlyDate2List and fill it through a ReadForm method. They add its counters into
 * a total form, then list the monthly forms followed by the total before passing the container to
 * the text and line-graph renderers. The GetDataUnversal methods instead pick a reader by
 * _element._ElementType and feed a single form covering FlyDate1 to FlyDate2 to table, column, bar
 * and pie views. The ReadForm8 methods count distinct archived flight plans per category with SQL
 * built by string concatenation and store the counts on the form before calling FillValues.
 */
#region

using System;
using System.Windows.Forms;
using NHibernate.Cache;
using NHibernate.Mapping;

#endregion

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Builds the monthly sector series for CForm1_2: one form per month read by ReadForm4_2,
        /// plus one total whose counters are the sums of the monthly ones. FlyDate1List and
        /// FlyDate2List need an entry for each month below _formn._months, and FlyDate2List needs
        /// at least twelve entries because the total's end date is read from index 11.
        /// </summary>
        public void GetData4_2n()
        {
           
            CForm1_2n _formn = new CForm1_2n();
            CForm1_2 _form = new CForm1_2();
            // Within this file the second argument is 11 for every CForm1_2. The third argument is
            // the slot: month i gets i + 1 and the total gets _formn._months + 1, so with 12
            // months the total gets 13, after the last month.
            _form._file.SetBNS("param", 11, _formn._months + 1);
           
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО ТИПАМ ПОЛЕТОВ";
                // The total's range runs from the first start date to the end date at index 11;
                // that index throws if FlyDate2List holds fewer than twelve entries.
                _form.Date1 = FlyDate1List[0];
                _form.Date2 = FlyDate2List[11];
                // sDate1 and sDate2 are appended to, not replaced, so any text the form starts
                // with stays as a prefix; running these lines twice on one form would repeat the
                // date.
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            

            for (int i = 0; i < _formn._months; i++)
            {
                // A fresh form per month keeps each month's counters apart, and this same object
                // is what later goes into _formList.
                CForm1_2 _form_local = new CForm1_2();
                _form_local._file.SetBNS("param", 11, i + 1);

               
                    _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
                    ReadForm4_2(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName,_ElementId);
                
                // Each monthly counter is added into the matching total counter; for example iAll
                // of 30 in one month and 40 in the next leaves the total at 70. A counter added to
                // CForm1_2 needs its own line here, or the total keeps its initial value for it.
                _form.iAll = _form.iAll + _form_local.iAll;
_form.iRegAll = _form.iRegAll + _form_local.iRegAll;
_form.iRegInternalAll = _form.iRegInternalAll + _form_local.iRegInternalAll;
_form.iRegInternalRAK = _form.iRegInternalRAK + _form_local.iRegInternalRAK;
_form.iRegInternalIAK = _form.iRegInternalIAK + _form_local.iRegInternalIAK;
_form.iRegInner = _form.iRegInner + _form_local.iRegInner;
_form.iChartAll = _form.iChartAll + _form_local.iChartAll;
_form.iChartInternalAll = _form.iChartInternalAll + _form_local.iChartInternalAll;
_form.iChartInternalRAK = _form.iChartInternalRAK + _form_local.iChartInternalRAK;
_form.iChartInternalIAK = _form.iChartInternalIAK + _form_local.iChartInternalIAK;
_form.iChartInner = _form.iChartInner + _form_local.iChartInner;




                // Monthly forms are added in loop order, so _formList holds them by month before
                // the total is appended.
                _formn._formList.Add(_form_local);              


            }
            // FillValues on the total runs only after the loop, so it works on the final sums
            // rather than on a partial total.
            _form.FillValues();
            // The total is appended last, so it follows all monthly forms when the renderers walk
            // _formList.
            _formn._formList.Add(_form);
            // The table and the line graph receive the same container; both windows are shown only
            // after their content has been set.
            SetWebBrowserForm1_2nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_2n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();

        }

        /// <summary>
        /// Same flow as GetData4_2n for CForm1_3: months are read by ReadForm4_3, and 12 is the
        /// second SetBNS argument for every form of this kind.
        /// </summary>
        public void GetData4_3n()
        {

            CForm1_3n _formn = new CForm1_3n();
            CForm1_3 _form = new CForm1_3();
            _form._file.SetBNS("param", 12, _formn._months + 1);

            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName+" ПО ХАРАКТЕРУ ПОЛЕТОВ";
            _form.Date1 = FlyDate1List[0];
            _form.Date2 = FlyDate2List[11];
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();


            for (int i = 0; i < _formn._months; i++)
            {
                CForm1_3 _form_local = new CForm1_3();
                _form_local._file.SetBNS("param", 12, i + 1);

           
                _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
                    ReadForm4_3(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                
                // The twelve counters that ReadForm8_3 also sets are summed one by one; any
                // counter left out of this block stays at its initial value in the total.
                _form.iAll = _form.iAll + _form_local.iAll;
                _form.iIOVPRF = _form.iIOVPRF + _form_local.iIOVPRF;
                _form.iTransit = _form.iTransit + _form_local.iTransit;
                _form.iVPRFAllAll = _form.iVPRFAllAll + _form_local.iVPRFAllAll;
                _form.iVPRFAllInternal = _form.iVPRFAllInternal + _form_local.iVPRFAllInternal;
                _form.iVPRFAllInner = _form.iVPRFAllInner + _form_local.iVPRFAllInner;
                _form.iVPRFMZAll = _form.iVPRFMZAll + _form_local.iVPRFMZAll;
                _form.iVPRFMZInternal = _form.iVPRFMZInternal + _form_local.iVPRFMZInternal;
                _form.iVPRFMZInner = _form.iVPRFMZInner + _form_local.iVPRFMZInner;
                _form.iVPRFZoneAll = _form.iVPRFZoneAll + _form_local.iVPRFZoneAll;
                _form.iVPRFZoneInternal = _form.iVPRFZoneInternal + _form_local.iVPRFZoneInternal;
                _form.iVPRFZoneInner = _form.iVPRFZoneInner + _form_local.iVPRFZoneInner;  

                _formn._formList.Add(_form_local);


            }
            _form.FillValues();
            _formn._formList.Add(_form);
            SetWebBrowserForm1_3nText(_formn, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();

        }


        /// <summary>
        /// Same monthly flow for CForm1_4 read by ReadForm4_4; forms of this kind use 5 as the
        /// second SetBNS argument.
        /// </summary>
        public void GetData4_4n()
        {

            CForm1_4n _formn = new CForm1_4n();
            CForm1_4 _form = new CForm1_4();
            _form._file.SetBNS("param", 5, _formn._months + 1);

            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО группам авиакомпаний";
                _form.Date1 = FlyDate1List[0];
                _form.Date2 = FlyDate2List[11];
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
           

            for (int i = 0; i < _formn._months; i++)
            {
                CForm1_4 _form_local = new CForm1_4();
                _form_local._file.SetBNS("param", 5, i + 1);

                    _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО группам авиакомпаний";
                    ReadForm4_4(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
               
               // Each of the five counters is summed on its own, so iRAKAll in the total equals
               // iRAKInternal plus iRAKInner only if that holds for every month.
               _form.iAll= _form.iAll +_form_local.iAll;
_form.iRAKAll= _form.iRAKAll +_form_local.iRAKAll;
_form.iRAKInternal= _form.iRAKInternal +_form_local.iRAKInternal;
_form.iRAKInner= _form.iRAKInner +_form_local.iRAKInner;
_form.iIAK= _form.iIAK +_form_local.iIAK;


                _formn._formList.Add(_form_local);


            }
            _form.FillValues();
            _formn._formList.Add(_form);
            SetWebBrowserForm1_4nText(_formn, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();

        }

        /// <summary>
        /// Builds a single CForm1_1 for FlyDate1 to FlyDate2 and fills it through ReadForm_1_Un
        /// with the element type code. It then renders the same form into the table, column, bar
        /// and pie windows passed in, showing each one afterwards.
        /// </summary>
        public void GetDataUnversal_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
               CForm1_1 _form = new CForm1_1();
                    _form._file.SetBNS("param", 6, 1);
                    string name_element = "через сектор ";

                    // The four checks test distinct values, so at most one branch runs. For any
                    // other type nothing is read and sName keeps its constructed value, yet the
                    // form is still rendered and all four windows are shown.
                    if (_element._ElementType == 4)
                    {
                        name_element = "через сектор ";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        // The literal passed as the type is the value just tested, so the reader
                        // receives the same code as _element._ElementType.
                        ReadForm_1_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
                    }
                    if (_element._ElementType == 8)
                    {
                        name_element = "через участок ВТ ";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_1_Un(_form, FlyDate1, FlyDate2, 8, _ElementId);
                    }

                    if (_element._ElementType == 9)
                    {
                        name_element = "через точку входа-выхода";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_1_Un(_form, FlyDate1, FlyDate2, 9, _ElementId);
                    }
                    if (_element._ElementType == 10)
                    {
                        name_element = "через точку ПОД";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_1_Un(_form, FlyDate1, FlyDate2, 10, _ElementId);
                    }
                 
                
           
            

           
            // Every view is filled before any window is shown, so each window opens with its
            // content already set.
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);

            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
           
        }


        /// <summary>
        /// Same dispatch as GetDataUnversal_1, for a CForm1_2 read through ReadForm_2_Un and
        /// rendered by the Form1_2 text and chart methods.
        /// </summary>
        public void GetDataUnversal_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_2 _form = new CForm1_2();
            // Single-range reports use slot 1, whereas the monthly variants use slots 1 to _months
            // for months and the next one for the total.
            _form._file.SetBNS("param", 11, 1);
            string name_element = "через сектор ";

            if (_element._ElementType == 4)
            {
                name_element = "через сектор ";
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                ReadForm_2_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
            }
            if (_element._ElementType == 8)
            {
                name_element = "через участок ВТ ";
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                ReadForm_2_Un(_form, FlyDate1, FlyDate2, 8, _ElementId);
            }

            if (_element._ElementType == 9)
            {
                name_element = "через точку входа-выхода";
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                ReadForm_2_Un(_form, FlyDate1, FlyDate2, 9, _ElementId);
            }
            if (_element._ElementType == 10)
            {
                name_element = "через точку ПОД";
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                ReadForm_2_Un(_form, FlyDate1, FlyDate2, 10, _ElementId);
            }
            SetWebBrowserForm1_2Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_2(_form, _colform.WebBrowser);

            SetGraphBarForm1_2(_form, _barform.WebBrowser);
            SetGraphPieForm1_2(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();

        }





        /// <summary>
        /// Same dispatch as GetDataUnversal_1, for a CForm1_3 read through ReadForm_3_Un and
        /// rendered by the Form1_3 methods.
        /// </summary>
        public void GetDataUnversal_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
               CForm1_3 _form = new CForm1_3();
                    _form._file.SetBNS("param", 12, 1);

                    string name_element="через сектор ";

                    if (_element._ElementType == 4)
                    {
                        name_element = "через сектор ";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_3_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
                    }
                    if (_element._ElementType == 8)
                    {
                        name_element = "через участок ВТ ";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_3_Un(_form, FlyDate1, FlyDate2, 8, _ElementId);
                    }

                    if (_element._ElementType == 9)
                    {
                        name_element = "через точку входа-выхода";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_3_Un(_form, FlyDate1, FlyDate2, 9, _ElementId);
                    }
                    if (_element._ElementType == 10)
                    {
                        name_element = "через точку ПОД";
                        _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                        ReadForm_3_Un(_form, FlyDate1, FlyDate2, 10, _ElementId);
                    }
                
            

            
            // Rendering order does not matter between views here; each call receives the same
            // filled form and its own window's browser.
            SetWebBrowserForm1_3Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_3(_form, _colform.WebBrowser);

            SetGraphBarForm1_3(_form, _barform.WebBrowser);
            SetGraphPieForm1_3(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
            
        }


        /// <summary>
        /// Same dispatch as GetDataUnversal_1, for a CForm1_4 read through ReadForm_4_Un and
        /// rendered by the Form1_4 methods.
        /// </summary>
        public void GetDataUnversal_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _form = new CForm1_4();
            _form._file.SetBNS("param", 5, 1);

            string name_element="через сектор ";

            // As in the other single-range methods, a type outside 4, 8, 9 and 10 leaves the form
            // unread but still rendered.
            if(_element._ElementType==4)
                {
                    name_element = "через сектор ";
                    _form.sName ="КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm_4_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
                }
            if (_element._ElementType == 8)
                {
                    name_element = "через участок ВТ ";
                    _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm_4_Un(_form, FlyDate1, FlyDate2, 8, _ElementId);
                }

            if (_element._ElementType == 9)
                {
                    name_element = "через точку входа-выхода";
                    _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm_4_Un(_form, FlyDate1, FlyDate2, 9, _ElementId);
                }
            if (_element._ElementType == 10)
                {
                    name_element = "через точку ПОД";
                    _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ " + name_element + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm_4_Un(_form, FlyDate1, FlyDate2, 10, _ElementId);
                }
           
            
           
            
            
              


            
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);

            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();

        }




        
        






        /// <summary>
        /// Monthly CForm1_1 series where type 4 is read by ReadForm4_1 and type 8 by ReadForm8_1.
        /// For any other type the monthly forms stay as constructed, the total sums their initial
        /// counters, and all of them are still listed and rendered.
        /// </summary>
        public void GetDataUnversal_1n()
        {

            CForm1_1n _formn = new CForm1_1n();
            CForm1_1 _form = new CForm1_1();
            _form._file.SetBNS("param", 6, _formn._months + 1);


            // Only types 4 and 8 give the total a title; otherwise sName is left as constructed.
            if (_element._ElementType == 4)
            {
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            }
            if (_element._ElementType == 8)
            {
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через участок ВТ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            }
                // Same date precondition as GetData4_2n: FlyDate2List needs at least twelve
                // entries for index 11.
                _form.Date1 = FlyDate1List[0];
                _form.Date2 = FlyDate2List[11];
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            

            for (int i = 0; i < _formn._months; i++)
            {
                CForm1_1 _form_local = new CForm1_1();
                _form_local._file.SetBNS("param", 6, i + 1);

                // The type is tested again inside the loop because each month's form picks its
                // reader and title the same way as the total.
                if (_element._ElementType == 4)
                {
                    _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";


                    ReadForm4_1(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                }


                if (_element._ElementType == 8)
                {
                    _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через участок ВТ "+_ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm8_1(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName,_ElementId);
                }

// For type 8 each monthly iInner was set in ReadForm8_1 as iAll minus iInternational, so the
// summed iInner still equals summed iAll minus summed iInternational. For example, months (100,
// 40) and (80, 30) give 60 and 50 inner, and 180 - 70 = 110.
_form.iAll = _form.iAll + _form_local.iAll;
_form.iInner = _form.iInner + _form_local.iInner;
_form.iInternational = _form.iInternational + _form_local.iInternational;
_form.iTransit = _form.iTransit + _form_local.iTransit;

                _formn._formList.Add(_form_local);              


            }

            // Summing is complete here, so FillValues sees the final totals before the total joins
            // the list.
            _form.FillValues();
            _formn._formList.Add(_form);
            

            SetWebBrowserForm1_1nText(_formn, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
            
        }

        /// <summary>
        /// Monthly CForm1_2 series: type 4 uses ReadForm4_2 and type 8 uses ReadForm8_2, which
        /// matches plans on routecomp_arch.sector_in_id; other types leave the monthly forms
        /// unread.
        /// </summary>
        public void GetDataUnversal_2n()
        {

            CForm1_2n _formn = new CForm1_2n();
            CForm1_2 _form = new CForm1_2();
            _form._file.SetBNS("param", 11, _formn._months + 1);


            if (_element._ElementType == 4)
            {
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            }
            if (_element._ElementType == 8)
            {
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через участок ВТ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            }
                _form.Date1 = FlyDate1List[0];
                _form.Date2 = FlyDate2List[11];
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            

            for (int i = 0; i < _formn._months; i++)
            {
                CForm1_2 _form_local = new CForm1_2();
                _form_local._file.SetBNS("param", 11, i + 1);
// Both type checks sit inside the loop, so each month is read with the same reader as every other
// month.
if(_element._ElementType==4)
                { 
                _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор "+_ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm4_2(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName,_ElementId);
                }

if (_element._ElementType == 8)
                {
                    _form_local.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через участок ВТ "+_ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                    ReadForm8_2(_form_local, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                }
                // The eleven counters summed here are the ones ReadForm8_2 sets; each total
                // counter is the plain sum of its monthly values.
                _form.iAll = _form.iAll + _form_local.iAll;
_form.iRegAll = _form.iRegAll + _form_local.iRegAll;
_form.iRegInternalAll = _form.iRegInternalAll + _form_local.iRegInternalAll;
_form.iRegInternalRAK = _form.iRegInternalRAK + _form_local.iRegInternalRAK;
_form.iRegInternalIAK = _form.iRegInternalIAK + _form_local.iRegInternalIAK;
_form.iRegInner = _form.iRegInner + _form_local.iRegInner;
_form.iChartAll = _form.iChartAll + _form_local.iChartAll;
_form.iChartInternalAll = _form.iChartInternalAll + _form_local.iChartInternalAll;
_form.iChartInternalRAK = _form.iChartInternalRAK + _form_local.iChartInternalRAK;
_form.iChartInternalIAK = _form.iChartInternalIAK + _form_local.iChartInternalIAK;
_form.iChartInner = _form.iChartInner + _form_local.iChartInner;
                _formn._formList.Add(_form_local);


            }
            
            _form.FillValues();

            // Appending the total after FillValues keeps it last in _formList, behind the months,
            // as in the other monthly methods.
            _formn._formList.Add(_form);
           


            SetWebBrowserForm1_2nText(_formn, _WebBrowserForm1_1.WebBrowser);
           
            SetGraphLineForm1_2n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
            
        }
        
        /// <summary>
        /// Counts distinct archived plans in the date range whose route components lie on segment
        /// _id: all plans, international ones (isinterflight=1) and transit ones (istransit=1). The
        /// counts and a derived inner count are written to _form. Without a connection it returns
        /// at once and leaves the form untouched, dates included.
        /// </summary>
        public void ReadForm8_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {

            if (!bConnection)
            {
                return;
            }
            // Every query is query1 + query2 + query3 + query4 + query5; only query4 changes
            // between counts, so the join, the date window and the closing parenthesis are shared
            // by all of them.
            string query1, query2, query3, query4, query5,query6;
            // str2 closes the first date literal and opens the second, so query3 reads first' AND
            // 'second, balanced by the quote ending query2 and the quote starting query4.
            string str2 = "' AND '";
            string id_segment = _id.ToString();




             // Counting distinct plans_id counts each plan once, even when the join yields several
             // rows for it through multiple route components or routes rows.
             query1="select count( distinct (routecomp_arch.plans_id) ) as VALUE from routecomp_arch,routes where routecomp_arch.plans_id=routes.plans_id ";
             // The nested IN subqueries keep only routes belonging to plans whose fly_date falls
             // in the window.
             query2="and routes.routes_id IN (select routes_id from routes where plans_id IN ( select plans_id from plans_arch where plans_arch.fly_date between '";
    
             // Both dates are written as two-digit day, month and year separated by dots, with the
             // time part dropped. BETWEEN includes both ends, and the result depends on the
             // database reading this text as a date in that order.
             query3=FlyDate1.Date.ToString("dd.MM.yy")+str2+FlyDate2.Date.ToString("dd.MM.yy");
            
             // The leading quote closes the second date literal. Under SQL null logic, not
             // isdelete=1 drops deleted plans and also plans whose isdelete is NULL.
             query4="' and not plans_arch.isdelete=1 )) and (routecomp_arch.segments_id=" + id_segment;
             // query5 closes the parenthesis opened just before the segment condition.
             query5 = ")";

             query6 = query1 + query2 + query3 + query4 + query5;

            // The returned integer is taken directly as the count for this filter.
            int iAll = _connection.LoadAkData(query6);
            // The international and transit counts match on segments_id, like the all count
            // above.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.segments_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iInternational = _connection.LoadAkData(query6);
            // The transit and international filters are independent, so one plan can be counted in
            // both iInternational and iTransit.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.segments_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iTransit = _connection.LoadAkData(query6);

            // Dates are set only after all three queries have returned; an exception from
            // LoadAkData leaves the form's dates and counters as they were.
            _form.Date1 = FlyDate1;
                    _form.Date2 = FlyDate2;

                     _form.iAll = iAll;
                    _form.iInternational = iInternational;
                    _form.iTransit = iTransit;
                    // Inner is derived rather than queried: 120 in all and 45 international give
                    // 75 inner. Transit plans are not subtracted, so each one is counted within
                    // either iInner or iInternational.
                    _form.iInner = _form.iAll - _form.iInternational;

                    // The date text is appended after Date1 is set, so the suffix is this call's
                    // start date.
                    _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                    _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

                    // FillValues runs once per monthly form after its counters are set; the
                    // monthly callers call it separately on the total.
                    _form.FillValues();
        }





         /// <summary>
         /// Makes eleven counts for CForm1_2 on sector_in_id. The typeflight IN ('S','С') group is
         /// stored as the iReg counters and the IN ('N','H') group as the iChart counters; each
         /// group is split by isinterflight and, within isinterflight=1, by isdomintairl. Each
         /// count is a separate LoadAkData call, and without a connection the form is untouched.
         /// </summary>
         public void ReadForm8_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {

            if (!bConnection)
            {
                return;
            }
            string query1, query2, query3, query4, query5, query6;
            string str2 = "' AND '";
            string id_segment = _id.ToString();




            query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE from routecomp_arch,routes where routecomp_arch.plans_id=routes.plans_id ";
            query2 = "and routes.routes_id IN (select routes_id from routes where plans_id IN ( select plans_id from plans_arch where plans_arch.fly_date between '";

            query3 = FlyDate1.Date.ToString("dd.MM.yy") + str2 + FlyDate2.Date.ToString("dd.MM.yy");

             // Unlike ReadForm8_1, the route component is matched on sector_in_id; the same column
             // is used for all eleven counts.
             query4="' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
             query5 = ")";
            query6 = query1 + query2 + query3 + query4 + query5;

            int iAll = _connection.LoadAkData(query6);

             // The typeflight list here is repeated in every iReg query; a change in one query4
             // but not the others would break the relation between iRegAll and its parts.
             query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iRegAll = _connection.LoadAkData(query6);

             query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iRegInternalAll = _connection.LoadAkData(query6);


            // isdomintairl=0 and =1 split iRegInternalAll; the two parts add up to it only if
            // isdomintairl holds no other value or NULL on those plans.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iRegInternalRAK = _connection.LoadAkData(query6);

                       

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iRegInternalIAK = _connection.LoadAkData(query6);

           

            // <>1 excludes rows where isinterflight is NULL. With 50 regular, 20 international and
            // 28 inner, the remaining 2 plans have NULL or another value and appear only in
            // iRegAll.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iRegInner = _connection.LoadAkData(query6);


           

            // The iChart counts repeat the five iReg filters with the second typeflight list, in
            // the same order and with the same splits.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iChartAll = _connection.LoadAkData(query6);

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iChartInternalAll = _connection.LoadAkData(query6);


            // Same isdomintairl split as for the iReg counts, here within iChartInternalAll.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iChartInternalRAK = _connection.LoadAkData(query6);

           

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iChartInternalIAK = _connection.LoadAkData(query6);

            

            // As with iRegInner, NULL isinterflight rows fall outside iChartInner and
            // iChartInternalAll.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iChartInner = _connection.LoadAkData(query6);



            // Counters are written only after all eleven queries have returned, so a failing query
            // leaves the form's previous values in place.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

                _form.iAll = iAll;
                _form.iRegAll = iRegAll;
                _form.iRegInternalAll = iRegInternalAll;
                _form.iRegInternalRAK = iRegInternalRAK;
                _form.iRegInternalIAK = iRegInternalIAK;
                _form.iRegInner = iRegInner;
                _form.iChartAll = iChartAll;
                _form.iChartInternalAll = iChartInternalAll;
                _form.iChartInternalRAK = iChartInternalRAK;
                _form.iChartInternalIAK = iChartInternalIAK;
                _form.iChartInner = iChartInner;

    
                // The date text is appended, not replaced, in the same way as the caller does for
                // the total form.
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
               
                _form.FillValues();



        }



         /// <summary>
         /// Makes twelve counts for CForm1_3 on sector_in_id. iIOVPRF takes istransit=0 with
         /// iszonein=0, and the VPRF groups take istransit=1, where MZ adds iszonein=0 and Zone
         /// adds iszonein=1. Each group is split again by isinterflight=1 versus &lt;&gt;1. Without
         /// a connection the form is untouched.
         /// </summary>
         public void ReadForm8_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {

            if (!bConnection)
            {
                return;
            }
            string query1, query2, query3, query4, query5, query6;
            string str2 = "' AND '";
            string id_segment = _id.ToString();




            query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE from routecomp_arch,routes where routecomp_arch.plans_id=routes.plans_id ";
            query2 = "and routes.routes_id IN (select routes_id from routes where plans_id IN ( select plans_id from plans_arch where plans_arch.fly_date between '";

            query3 = FlyDate1.Date.ToString("dd.MM.yy") + str2 + FlyDate2.Date.ToString("dd.MM.yy");


             query4="' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
             query5 = ")";
            query6 = query1 + query2 + query3 + query4 + query5;

            int iAll = _connection.LoadAkData(query6);

            // Plans with istransit=0 and iszonein=1 match none of the later filters, so they
            // appear only in iAll.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=0 and  plans_arch.iszonein=0 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iIOVPRF = _connection.LoadAkData(query6);

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iTransit = _connection.LoadAkData(query6);

            // This filter is the same as the one for iTransit, so iVPRFAllAll receives the same
            // count.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFAllAll = _connection.LoadAkData(query6);

             query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFAllInternal = _connection.LoadAkData(query6);

             // iVPRFAllInternal plus iVPRFAllInner equals iVPRFAllAll only when no transit plan
             // has NULL isinterflight.
             query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFAllInner = _connection.LoadAkData(query6);


            // The iszonein=0 and =1 groups divide iVPRFAllAll only when iszonein is never NULL on
            // transit plans.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFMZAll = _connection.LoadAkData(query6);

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFMZInternal = _connection.LoadAkData(query6);

            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFMZInner = _connection.LoadAkData(query6);





            // The Zone counts mirror the MZ counts with iszonein=1, in the same all,
            // international, inner order.
            query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFZoneAll = _connection.LoadAkData(query6);

              query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFZoneInternal = _connection.LoadAkData(query6);

             query4 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + id_segment;
            query6 = query1 + query2 + query3 + query4 + query5;
            int iVPRFZoneInner = _connection.LoadAkData(query6);


            // All twelve counts are assigned only after every query has returned, matching the
            // pattern of the other ReadForm8 methods.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

                _form.iAll = iAll;
                _form.iIOVPRF = iIOVPRF;
                _form.iTransit = iTransit;
                _form.iVPRFAllAll = iVPRFAllAll;
                _form.iVPRFAllInternal = iVPRFAllInternal;
                _form.iVPRFAllInner = iVPRFAllInner;
                _form.iVPRFMZAll = iVPRFMZAll;
                _form.iVPRFMZInternal = iVPRFMZInternal;
                _form.iVPRFMZInner = iVPRFMZInner;
                _form.iVPRFZoneAll = iVPRFZoneAll;
                _form.iVPRFZoneInternal = iVPRFZoneInternal;
                _form.iVPRFZoneInner = iVPRFZoneInner;
                _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
                _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
               
                // FillValues runs after the date text and counters are in place, so it sees this
                // call's values.
                _form.FillValues();



        }
    }
}
