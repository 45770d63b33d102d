/*
 * Lets the user fill the fields of the flight form from reference guides, keeps the route list of
 * the edited flight, checks the form before use, and writes single fields back into the flight.
 * Each picker opens a GuidesWindow filtered to one kind of item and reads SelectedItems once the
 * call returns. It copies the chosen item into the flight or into the current route, sets the
 * control's text and, for most fields, passes the control to OnRPLFieldInput. The check walks a
 * fixed list of controls, colours each one by its result and collects the messages. SaveFieldInput
 * writes one control into the flight's database record or into the current route's record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using static BaseCommonLibrary.Utils;
using ZENDALOR;
using static ZENDALOR.Manager;
using BaseCommonLibrary;
using ZENDALOR.NHibernateModel;
using Airport = ZENDALOR.Airport;

namespace ControlsAndWindows
{
    public partial class FlightTimetableWindowGC : FlightTimetableWindowParent
    {
        #region Окно выбора элемента аэронавигационной инфо-ии из справочника
        private void OnHelpChoose_CompanyCode(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The guide opens for any mouse button except the left one, and only while a flight is
            // loaded; the other picker handlers below use the same gate.
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            Company fl = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.Companies, null, fl);
            // SelectedItems is read as soon as this call returns, so the guide is expected to have
            // finished with the user's choice by then.
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.Companies", new Size(700, 750), true);

            if (guides.SelectedItems.Count > 0)
            {
                // Only the first selected item is used, even when several are selected.
                _flight.AirCompany = guides.SelectedItems[0] as Company;
                guides.Dispose();
                RPLFlight rplFlight = _flight as RPLFlight;
                // The company is looked up again in the database by the code from the guide; the
                // database row then supplies the codes, id and name below, so the form shows
                // database values rather than the guide item's.
                rplFlight.DB_RPLData.Airlhist = Manager.DAL_RPL.GetAirCompany(_flight.AirCompany.Code);
                // When the lookup finds nothing, the handler logs it, warns the user and stops.
                // AirCompany already holds the guide item, Airlhist stays null, and the form
                // controls are left unchanged.
                if (object.ReferenceEquals(rplFlight.DB_RPLData.Airlhist, null))
                {
                    ErrorsLog.Add("В диалоге авиакомпаний выбрана компания, отсутсвующая в БД. КОД АВИАКОМПАНИИ " + _flight.AirCompany.Code);
                    MessageBoxWindow.Show("Ошибка. Выбранная авиакомпания не найдена в БД.");
                    return;
                }

                // The row's key is also stored as the foreign key on the flight record, next to
                // the Airlhist object it came from.
                rplFlight.DB_RPLData.AirlhistId = rplFlight.DB_RPLData.Airlhist.AirlhistId;

                rplFlight.AirCompany.Code = rplFlight.DB_RPLData.Airlhist.Icaorus3;
                rplFlight.AirCompany.CodeLat = rplFlight.DB_RPLData.Airlhist.Icaolat3;
                rplFlight.AirCompany.Id = (int)rplFlight.DB_RPLData.Airlhist.AirlhistId;
                rplFlight.AirCompany.Name = rplFlight.DB_RPLData.Airlhist.Namerus;
                // The text is read through CompanyCode after Code was replaced by Icaorus3, so the
                // combo shows the database code.
                _cbx_Company.Text = ((RPLFlight)_flight).CompanyCode;
                this.OnRPLFieldInput(_cbx_Company);
                // The flight number is reset to the company code followed by "000", e.g. code
                // "ABC" gives "ABC000". Each control goes to OnRPLFieldInput right after its text
                // is set: company first, then flight number.
                _txt_FlightNumber.Text = _cbx_Company.Text + "000";
                this.OnRPLFieldInput(_txt_FlightNumber);
            }

        }

        protected void OnHelpChoose_Litera(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;
            
            Litera litera = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.Literas, null, litera);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.Literas", new Size(700, 750), true);

            // The cast is done before the selection check, but the flight is used only when an
            // item was chosen.
            RPLFlight rplFlight = _flight as RPLFlight;
            if (guides.SelectedItems.Count > 0)
            {
                rplFlight.FlightLitera = guides.SelectedItems[0] as Litera;
                // The litera value is kept twice: as the flight's Litera object and as the plan
                // status of its database record.
                rplFlight.DB_RPLData.Planstatus = rplFlight.FlightLitera.Value;
                _cbx_Litera.SelectedText = rplFlight.FlightLitera.Value;
                this.OnRPLFieldInput(_cbx_Litera);
            }
            // Here the guide is disposed whether or not anything was chosen.
            guides.Dispose();
        }

        protected void OnHelpChoose_CraftType(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            AircraftType at = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.AircraftTypes, null, at);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.AircraftTypes", new Size(700, 750), true);

            RPLFlight rplFlight = _flight as RPLFlight;
            if (guides.SelectedItems.Count > 0)
            {
                // One handler serves two controls; the sender decides whether the single aircraft
                // type or the list of alternate types is set.
                if (object.ReferenceEquals(sender, _cbx_TypeVS))
                {
                    rplFlight.AircraftType = guides.SelectedItems[0] as AircraftType;
                    // The aircraft type's Id becomes the type key on the flight's database record.
                    rplFlight.DB_RPLData.AcfthistId = rplFlight.AircraftType.Id;
                    _cbx_TypeVS.Text = rplFlight.AircraftType.ToString();
                    // The one-character turbulence category becomes a one-letter string, e.g. 'M'
                    // gives "M".
                    _cbx_TurbulenceCategory.Text = new string(rplFlight.AircraftType.TurbulenceCategory, 1);
                    this.OnRPLFieldInput(_cbx_TypeVS);
                }
                else if (object.ReferenceEquals(sender, _lsv_AlternateAircrafts))
                {
                    // The alternate list is cleared and refilled, so a new choice replaces the old
                    // list instead of adding to it. The foreach casts every item to AircraftType.
                    rplFlight.AlternativeCraftTypes.Clear();
                    foreach (AircraftType t in guides.SelectedItems)
                        rplFlight.AlternativeCraftTypes.Add(t);

                    // The list handler is given the flight's collection and then redrawn, so the
                    // control shows the list just filled.
                    _lstHandler_AlternateAircrafts.SetItems(rplFlight.AlternativeCraftTypes);
                    _lstHandler_AlternateAircrafts.UpdateList(null);
                }

                // Runs after either branch, but only when something was chosen.
                ShowCommonProperties();
            }
            
            guides.Dispose();
        }

        protected void OnHelpChoose_Airport(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            MapPoint point = null;
            // The filter keeps only map points whose IsACP flag is set.
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.MapPoint, 
                                                new Filter<object>("", delegate(object p, Filter<object> f) { return (p as MapPoint).IsACP; }),
                                                 point);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 750), true);

            RPLFlight rplFlight = _flight as RPLFlight;
            if (guides.SelectedItems.Count > 0)
            {
                point = guides.SelectedItems[0] as MapPoint;
                // Returns when the first chosen item is not a MapPoint.
                if (object.ReferenceEquals(null, point))
                    return;

                // The guide is cleared and disposed before the branches, so it is already released
                // when the not-found cases below return.
                guides.UnselectAll();
                guides.Dispose();
               


                // The sender decides whether the destination or the departure airport is set; both
                // branches take the same steps.
                if (object.ReferenceEquals(_cbx_AirportCode_Destination, sender))
                {
					rplFlight.AirportDestination = new Aprthist();
                    // The airport key comes from a separate database lookup by point.Code, while
                    // the new Aprthist gets its Russian and Latin codes straight from the map
                    // point.
                    rplFlight.ID_AirportDestination = Manager.DAL_RPL.GetAirportHistID(point.Code);
                    rplFlight.AirportDestinationCaption = point.Name;
                    rplFlight.AirportDestination.Icaorus4 = point.Code;
                    rplFlight.AirportDestination.Icaolat4 = point.CodeLat;
                    // A key of 0 means the airport was not found: the user is warned and the
                    // airport object is cleared. The caption and the key of 0 set above stay on
                    // the flight, and the controls are not updated.
                    if (rplFlight.ID_AirportDestination == 0)
                    {
                        MessageBox.Show("Выбранный аэропорт не найден в БД.");
                        rplFlight.AirportDestination = null;
                        return;
                    }
					
                    // The code shown is read back through AirportDestination_ICAOCode, not copied
                    // from the map point.
                    _cbx_AirportCode_Destination.Text = rplFlight.AirportDestination_ICAOCode;
                    _txt_AirportName_Destination.Text = rplFlight.AirportDestinationCaption;
                    
                    this.OnRPLFieldInput(_cbx_AirportCode_Destination);
                }
                else if (object.ReferenceEquals(_cbx_AirportCode_Departure, sender))
                {
					rplFlight.AirportDeparture = new Aprthist();
                    rplFlight.ID_AirportDeparture = Manager.DAL_RPL.GetAirportHistID(point.Code);
                    rplFlight.AirportDepartureCaption = point.Name;
                    rplFlight.AirportDeparture.Icaorus4 = point.Code;
                    rplFlight.AirportDeparture.Icaolat4 = point.CodeLat;
                    if (rplFlight.ID_AirportDeparture == 0)
                    {
                        MessageBox.Show("Выбранный аэропорт не найден в БД.");
                        rplFlight.AirportDeparture = null;
                        return;
                    }
                    // The departure branch mirrors the destination one: code, then name, then
                    // OnRPLFieldInput.
                    _cbx_AirportCode_Departure.Text = rplFlight.AirportDeparture_ICAOCode;
                    _txt_AirportName_Departure.Text = rplFlight.AirportDepartureCaption;
                    this.OnRPLFieldInput(_cbx_AirportCode_Departure);
                }
            }
            
        }

        /// <summary>
        /// Only airports that can be landed on are offered: the route's list holds airports.
        /// </summary>
        protected void OnHelpChoose_AirportOfTechnicalLandings(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            Airport departure = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.MapPoint, 
                                                    new Filter<object>("", delegate(object p, Filter<object> f) { return p is Airport && (p as MapPoint).CanLand; }),
                                                    departure);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true);

            // The technical stop list is replaced only when something is chosen. Closing the
            // guide with nothing chosen keeps the list of the current route.
            if (guides.SelectedItems.Count > 0)
            {
                _CurrentShowRoute.AirportsOfTechLanding.Clear();
                // Every selected item is cast to Airport; the guide offers no other type.
                foreach (Airport p in guides.SelectedItems)
                    _CurrentShowRoute.AirportsOfTechLanding.Add(p);

                // The handler gets the route's list object and is redrawn, so the control shows
                // the list that was just rebuilt.
                _lstHandler_AirdromsOfTechLanding.SetItems(_CurrentShowRoute.AirportsOfTechLanding);
                _lstHandler_AirdromsOfTechLanding.UpdateList(null);
            }

            // The selection is cleared and the guide disposed whether or not anything was chosen.
            guides.UnselectAll();
            guides.Dispose();
        }

        protected void OnHelpChoose_PointInOut(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            // Entry and exit points belong to the current route, so without one nothing is opened.
            if (object.ReferenceEquals(CurrentShowRoute, null))
                return;
            
            MapPoint point = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.MapPoint,
                                                    new Filter<object>("", delegate(object p, Filter<object> f) { return (p as MapPoint).IsInOut; }),
                                                    point);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true);

            if (guides.SelectedItems.Count > 0)
            {
                // A direct cast is used here, so an item that is not a MapPoint throws instead of
                // giving null.
                point = (MapPoint)guides.SelectedItems[0];
                guides.UnselectAll();
                guides.Dispose();

                // The point is looked up by its Latin code (CodeLat), unlike the airports, which
                // are looked up by Code. The key is cast to int.
                int pointHistId = (int)Manager.DAL_RPL.GetPointHistID(point.CodeLat);

                // A key of 0 means the point is not in the database; the route is then left
                // unchanged.
                if (pointHistId == 0)
                {
                    MessageBoxWindow.Show("Выбранная точка не найдена в БД.");
                    return;
                }
            
                // The sender decides whether the route's entry point or exit point is replaced.
                if (object.ReferenceEquals(_cbx_PointIn, sender))
                {
                    // The new PointInOut wraps the map point, and its Id is then replaced with the
                    // database key.
                    CurrentShowRoute.PointIn = new PointInOut(point);
                    CurrentShowRoute.PointIn.Id = pointHistId;

                    _cbx_PointIn.Text = CurrentShowRoute.PointIn.Name;
                    this.OnRPLFieldInput(_cbx_PointIn);        
                }
                else if (object.ReferenceEquals(_cbx_PointOut, sender))
                {
                    CurrentShowRoute.PointOut = new PointInOut(point);
                    CurrentShowRoute.PointOut.Id = pointHistId;

                    _cbx_PointOut.Text = CurrentShowRoute.PointOut.Name;
                    this.OnRPLFieldInput(_cbx_PointOut);
                }
            }
        }

        /// <summary>
        /// Sets the entry or exit corridor. Only gateway points are offered, and they are looked up
        /// the same way as entry/exit points; without a current route the handler returns as well.
        /// </summary>
        protected void OnHelpChoose_GatewayInOut(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || object.ReferenceEquals(null, _flight))
                return;

            if (object.ReferenceEquals(CurrentShowRoute, null))
                return;

            MapPoint gate = null;
            GuidesWindow guides = new GuidesWindow(GuidesListEnum.MapPoint,
                                                    new Filter<object>("", delegate(object p, Filter<object> f) { return (p as MapPoint).IsGateWay; }),
                                                    gate);
            guides.ShowDialog(null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true);

            if (guides.SelectedItems.Count > 0)
            {
                gate = (MapPoint)guides.SelectedItems[0];
                guides.UnselectAll();
                guides.Dispose();

                // Gateways are looked up by CodeLat in the same table lookup as entry and exit
                // points.
                int pointHistId = (int)Manager.DAL_RPL.GetPointHistID(gate.CodeLat);

                if (pointHistId == 0)
                {
                    MessageBoxWindow.Show("Выбранный коридор не найден в БД.");
                    return;
                }

                if (object.ReferenceEquals(_cbx_GatwayIn, sender))
                {
                    CurrentShowRoute.GatewayIn = new Gateway(gate);
                    CurrentShowRoute.GatewayIn.Id = pointHistId;

                    // The combo shows the gateway's Icaorus5 from its DB_PntHist, not the map
                    // point's name as the entry and exit points do.
                    _cbx_GatwayIn.Text = CurrentShowRoute.GatewayIn.DB_PntHist.Icaorus5;
                    this.OnRPLFieldInput(_cbx_GatwayIn);
                }
                else if (object.ReferenceEquals(_cbx_GatwayOut, sender))
                {
                    CurrentShowRoute.GatewayOut = new Gateway(gate);
                    CurrentShowRoute.GatewayOut.Id = pointHistId;

                    _cbx_GatwayOut.Text = CurrentShowRoute.GatewayOut.DB_PntHist.Icaorus5;
                    this.OnRPLFieldInput(_cbx_GatwayOut);
                }
            }
        }

        #endregion

        #region Добавление\удаление из списка РПМ маршрутов
        private void OncmiRoutes_NewRoute_Click(object sender, EventArgs e)
        { 
            // A new route is never the main route. It is made the current route and added to the
            // flight's routes before ShowRPLProperties is called.
            RPLRoute r = new RPLRoute();
            r.IsMainRoute = false;
            _CurrentShowRoute = r;
            EditingRPLFlight.RPLRoutes.Add(r);
            
            ShowRPLProperties();
        }

        private void OncmiRoutes_DeleteRoute_Click(object sender, EventArgs e)
        { }

        private void OncmiRoutes_SetAsMainRoute_Click(object sender, EventArgs e)
        {
            // Only the flight's MainRoute reference changes; no route's IsMainRoute flag is
            // touched here.
            EditingRPLFlight.MainRoute = _CurrentShowRoute;

        }
        #endregion

        #region Проверка что все поля рпл заполнены необходимым образом
        /// <summary>
        /// The messages are dropped; the result is true only when every checked field passes.
        /// </summary>
        public bool Do_CheckRPLFieldInput()
        {
            List<string> lst = new List<string>();
            return this.Do_CheckRPLFieldInput(lst);
        }

        /// <summary>
        /// Ten controls are checked in a fixed order. A failure does not stop the loop, so every
        /// field is coloured and every failing field adds its message. MistakeMessage is shared but
        /// reset by each check.
        /// </summary>
        public bool Do_CheckRPLFieldInput(List<string> MistakeMessages)
        {
            string MistakeMessage = "";
            bool Result = true;
            bool bTempResult = true;

            bTempResult = Do_CheckRPLFieldInput(_cbx_Company, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_txt_FlightNumber, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }

            bTempResult = Do_CheckRPLFieldInput(_dtp_DateFrom, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_dtp_DateTo, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_txt_WeekDays, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }

            bTempResult = Do_CheckRPLFieldInput(_cbx_TypeVS, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_cbx_AirportCode_Departure, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_cbx_AirportCode_Destination, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_txt_DepartureTime, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }
            bTempResult = Do_CheckRPLFieldInput(_txt_FlyTime, ref MistakeMessage);
            if (!bTempResult)
            {
                MistakeMessages.Add(MistakeMessage);
                Result = false;
            }

            return Result;

        }

        /// <summary>
        /// The message from the check decides the colour and tooltip, so a field that now passes
        /// loses any earlier error look.
        /// </summary>
        protected bool Do_CheckRPLFieldInput(Control DataField, ref string MistakeMessage)
        {
            bool Result = this.Do_CheckRPLFieldInput_CheckDataCorrectness(DataField, ref MistakeMessage);
            this.Do_CheckRPLFieldInput_HiglightErrorStatus(DataField, MistakeMessage);
            return Result;
        }

        protected bool Do_CheckRPLFieldInput_CheckDataCorrectness(Control DataField, ref string MistakeMessage)
        {
            bool Result = false;
            // Cleared first, so a passing field always hands back an empty message for the
            // highlighting step.
            MistakeMessage = "";

            string FieldValue = DataField.Text;

            //Проверка заполнения всех полей рпл. 
            if (Do_CheckRPLFieldInput_IsFieldMandatory(DataField) && (FieldValue.Trim().Length == 0))
            {
                string FieldName = this.Do_CheckRPLFieldInput_GetFieldName(DataField);
                MistakeMessage = string.Format(ErrMsg_CheckDataInput_FieldIsMandatory, FieldName);
                return false;
            }

            //проверка корректности ввода времен
            if (object.ReferenceEquals(DataField, _txt_DepartureTime) || object.ReferenceEquals(DataField, _txt_TimeIn) || object.ReferenceEquals(DataField, _txt_TimeOut))
            {
                MaskedTextBox textBox = (DataField as MaskedTextBox);
                string fieldValue = textBox.Text;
                if (fieldValue.Trim().Length > 0)
                {
                    try
                    {
                        int hour = Convert.ToInt32(fieldValue.Substring(0, 2));
                        int minute = Convert.ToInt32(fieldValue.Substring(2, 2));
                        if (hour >= 24 || minute >= 60)
                        {
                            MistakeMessage = string.Format(ErrMsg_CheckDataInput_IncorrectTimeFormat);
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        MistakeMessage = string.Format(ErrMsg_CheckDataInput_IncorrectTimeFormat);
                        return false;
                    }
                }
            }

            // Reached only when neither the mandatory check nor the time check failed.
            MistakeMessage = "";
            Result = true;

            return Result;
        }

        protected bool Do_CheckRPLFieldInput_IsFieldMandatory(Control DataField)
        {
            if (object.ReferenceEquals(_cbx_Company, DataField)) return true;
            if (object.ReferenceEquals(_cbx_AirportCode_Destination, DataField)) return true;
            if (object.ReferenceEquals(_cbx_AirportCode_Departure, DataField)) return true;
            return false;
        }

        /// <summary>
        /// Gives the name used in messages; a control not listed gets an empty name.
        /// </summary>
        protected string Do_CheckRPLFieldInput_GetFieldName(Control DataField)
        {
            if (object.ReferenceEquals(_cbx_Company, DataField)) return "Авиакомпания";
            if (object.ReferenceEquals(_txt_FlightNumber, DataField)) return "Номер рейса";
            if (object.ReferenceEquals(_dtp_DateFrom, DataField)) return "Дата начала полетов по расписанию";
            if (object.ReferenceEquals(_dtp_DateTo, DataField)) return "Дата окончания полетов по расписанию";
            if (object.ReferenceEquals(_txt_WeekDays, DataField)) return "Дни недели полетов";
            if (object.ReferenceEquals(_cbx_TypeVS, DataField)) return "ТипВС";
            if (object.ReferenceEquals(_cbx_AirportCode_Destination, DataField)) return "Аэропорт прибытия";
            if (object.ReferenceEquals(_cbx_AirportCode_Departure, DataField)) return "Аэропорт отправления";
            if (object.ReferenceEquals(_txt_DepartureTime, DataField)) return "Время вылета";
            if (object.ReferenceEquals(_txt_FlyTime, DataField)) return "Время полета";
            return "";
        }

        /// <summary>
        /// A non-empty message turns the field to the error colour and puts the message in its
        /// tooltip. An empty one restores SystemColors.Control and removes the tooltip.
        /// </summary>
        protected void Do_CheckRPLFieldInput_HiglightErrorStatus(Control DataField, string MistakeMessage)
        {
            if (MistakeMessage.Length > 0)
            {
                DataField.BackColor = _Color_ErrorInputFieldsColor;
                toolTip.SetToolTip(DataField, MistakeMessage);
            }
            else
            {
                DataField.BackColor = SystemColors.Control;
                toolTip.SetToolTip(DataField, null);                
            }
        }
        #endregion

        
        #region обработка окончания ввода данных в поля экранной формы
        protected void SaveFieldInput(Control Field)
        {
            //save rpl data...
            RPLFlight rplf = _flight as RPLFlight;
            // Flight fields are handled first, and every match returns, so a control is written to
            // at most one place. Litera, company, aircraft type and the airports stop here with
            // nothing written because their pickers above already set them.
            if (!object.ReferenceEquals(rplf, null))
            {
                if (object.ReferenceEquals(Field, _cbx_Litera)) return;
                if (object.ReferenceEquals(Field, _txt_WeekDays)) { rplf.WeekDays = _txt_WeekDays.Text.Trim(); return; }
                // Each date goes both into the database record and into the flight's own property.
                if (object.ReferenceEquals(Field, _dtp_DateFrom)) { rplf.DB_RPLData.Begindate = _dtp_DateFrom.Value; rplf.BeginDate = _dtp_DateFrom.Value; return; }
                if (object.ReferenceEquals(Field, _dtp_DateTo)) { rplf.DB_RPLData.Enddate = _dtp_DateTo.Value; rplf.EndDate = _dtp_DateTo.Value; return; }
                if (object.ReferenceEquals(Field, _cbx_Company)) { return; }
                if (object.ReferenceEquals(Field, _txt_FlightNumber)) { rplf.FlightCode = _txt_FlightNumber.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _cbx_AircraftEquipment)) { rplf.DB_RPLData.Equipment = _cbx_AircraftEquipment.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _cbx_TypeVS)) { return; }
                if (object.ReferenceEquals(Field, _cbx_TurbulenceCategory)) { return; }
                if (object.ReferenceEquals(Field, _txt_RPLSource)) { rplf.DB_RPLData.Rplsource = _txt_RPLSource.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_BackFlight)) { return; }
                if (object.ReferenceEquals(Field, _txt_RPLComments)) { rplf.DB_RPLData.Commentplan = _txt_RPLComments.Text.Trim(); return; }
                // The note is trimmed into the record's Remarks and copied to the flight's Remark,
                // so both hold the same text.
                if (object.ReferenceEquals(Field, _txt_RPLNote)) { rplf.DB_RPLData.Remarks = _txt_RPLNote.Text.Trim(); rplf.Remark = rplf.DB_RPLData.Remarks; return; }
                if (object.ReferenceEquals(Field, _chkbx_IsTemporal)) { rplf.DB_RPLData.Istemporal = _chkbx_IsTemporal.Checked; return; }
                // The fly order becomes a nullable decimal: blank gives null, and "12" gives 12.
                if (object.ReferenceEquals(Field, _txt_FlyOrder)) { rplf.DB_RPLData.Flyorder = this._ConvertToDecimalValue(_txt_FlyOrder.Text.Trim()); return; }
                if (object.ReferenceEquals(Field, _txt_DepartureTime)) { rplf.DB_RPLData.DepTimePlan = _txt_DepartureTime.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_FlyTime)) { rplf.DB_RPLData.FlyTime = _txt_FlyTime.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _cbx_AirportCode_Departure)) { return; }
                if (object.ReferenceEquals(Field, _cbx_AirportCode_Destination)) { return; }                
            }

            //save rpl route data...
            if (!object.ReferenceEquals(_CurrentShowRoute, null))
            { 
                //save the 'speed' field                
                if (object.ReferenceEquals(Field, _txt_SpeedValue) || object.ReferenceEquals(Field, _cbx_SpeedLabel))
                {
                    // Speed comes from the input helper rather than the control text. Label and
                    // value are saved together when either of the two controls changes.
                    _CurrentShowRoute.DB_RPLRouteSource.Speedunitmark = this.SpeedInpitHelper.SpeedLabelAsStr;
                    _CurrentShowRoute.DB_RPLRouteSource.Speed = SpeedInpitHelper.SpeedValueAsInt;
                    return;
                }
                //save the 'height' field
                if (object.ReferenceEquals(Field, _txt_HeightValue) || object.ReferenceEquals(Field, _cbx_HeightLabel))
                {
                    _CurrentShowRoute.DB_RPLRouteSource.Flylevelunitmark = this.HeighInpitHelper.HeightLabelAsStr;
                    _CurrentShowRoute.DB_RPLRouteSource.Flylevel = HeighInpitHelper.HeighValueAsInt;
                    return;
                }
                // Gateway and entry/exit point controls write nothing here; their pickers set them
                // on the route directly.
                if (object.ReferenceEquals(Field, _cbx_GatwayOut)) 
                {
                    
                    return; 
                }
                if (object.ReferenceEquals(Field, _cbx_GatwayIn)) 
                { 
                    
                    return; 
                }
                if (object.ReferenceEquals(Field, _cbx_PointIn)) 
                { 
                    
                    return; 
                }
                if (object.ReferenceEquals(Field, _cbx_PointOut)) 
                {
                    
                    return; 
                }
                // Times are stored as trimmed text with no check here; the HHMM check runs only in
                // the validation methods.
                if (object.ReferenceEquals(Field, _txt_TimeIn)) { _CurrentShowRoute.DB_RPLRouteSource.TimeIn = _txt_TimeIn.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_TimeOut)) { _CurrentShowRoute.DB_RPLRouteSource.TimeOut = _txt_TimeOut.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_Field15_RouteAsText)) { _CurrentShowRoute.DB_RPLRouteSource.RouteMsg = _txt_Field15_RouteAsText.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_EET)) { _CurrentShowRoute.DB_RPLRouteSource.Eet = _txt_EET.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_RouteWarning)) { _CurrentShowRoute.DB_RPLRouteSource.RouteWarning = _txt_RouteWarning.Text.Trim(); return; }
                if (object.ReferenceEquals(Field, _txt_RouteComment)) { _CurrentShowRoute.DB_RPLRouteSource.RouteComment = _txt_RouteComment.Text.Trim(); return; }
            }
        }

        /// <summary>
        /// Blank or whitespace-only text gives null. Other text goes through Convert.ToDecimal with
        /// the current culture, so text that is not a number throws from here.
        /// </summary>
        private decimal? _ConvertToDecimalValue(string DecimalAsStr)
        {
            decimal? Result;
            if (DecimalAsStr.Trim().Length > 0)
                Result = Convert.ToDecimal(DecimalAsStr);
            else
                Result = null;
            return Result;
        }
        #endregion
    }
}
