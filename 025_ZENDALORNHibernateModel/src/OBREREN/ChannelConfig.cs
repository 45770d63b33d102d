namespace ZENDALOR.NHibernateModel.OBREREN
{
    using System;
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class ChannelConfig 
    {
    /// <summary>
    /// Идентфикатор
    /// </summary>
        public virtual uint KeyId
        {
            get;
            set;
        }
    /// <summary>
    /// Тип канала на передачу, 
    /// </summary>
        public virtual string OpChannelSend
        {
            get;
            set;
        }
    /// <summary>
    /// Тип канала на прием, 
    /// </summary>
        public virtual string OpChannelRecv
        {
            get;
            set;
        }
    /// <summary>
    /// Последний номер из исходящих сообщений, отправленных в наш адрес
    /// </summary>
        public virtual short? LastNumSend
        {
            get;
            set;
        }
    /// <summary>
    /// следующий входящий для нашего адреса
    /// </summary>
        public virtual short? NextNumSend
        {
            get;
            set;
        }
    /// <summary>
    /// Последний входящий номер из нашего адреса
    /// </summary>
        public virtual short? LastNumRecv
        {
            get;
            set;
        }
    /// <summary>
    /// следующий номер для нашего адреса
    /// </summary>
        public virtual short? NextNumRecv
        {
            get;
            set;
        }
    /// <summary>
    /// дата последней работы с каналом
    /// </summary>
        public virtual DateTime LastWorkDate
        {
            get;
            set;
        }
    /// <summary>
    /// контрольная строка
    /// </summary>
        public virtual string CksAdr
        {
            get;
            set;
        }
    /// <summary>
    /// свой коммуникационный адрес в сети или канале
    /// </summary>
        public virtual string ChannelOwnAdr
        {
            get;
            set;
        }
    /// <summary>
    /// тип устройства вывода
    /// </summary>
        public virtual string DevType
        {
            get;
            set;
        }
    /// <summary>
    /// тип обмена для DevType,применяемый в данный момент
    /// </summary>
        public virtual string ComProtocol
        {
            get;
            set;
        }
        public virtual string TcpProtocol
        {
            get;
            set;
        }
    /// <summary>
    /// Ручное устройство вывода
    /// </summary>
        public virtual string ManDev
        {
            get;
            set;
        }
    /// <summary>
    /// длина внутреннего буфера на одно сообщение
    /// </summary>
        public virtual int MaxLen
        {
            get;
            set;
        }
    /// <summary>
    /// скорость передачи коммуникационного порта для телетайпного обмена
    /// </summary>
        public virtual string Speed
        {
            get;
            set;
        }
    /// <summary>
    /// размер буфера записей для телетайпного обмена
    /// </summary>
        public virtual string Csize
        {
            get;
            set;
        }
    /// <summary>
    /// Таблица символов
    /// </summary>
        public virtual string CharacterSet
        {
            get;
            set;
        }
    /// <summary>
    /// Разделитель сообщения
    /// </summary>
        public virtual sbyte? UseSeparator
        {
            get;
            set;
        }
    /// <summary>
    /// Выводить кодограмму
    /// </summary>
        public virtual sbyte? SendCx
        {
            get;
            set;
        }
    /// <summary>
    /// Выводить кодограмму
    /// </summary>
        public virtual sbyte? SendLrCx
        {
            get;
            set;
        }
    /// <summary>
    /// Выводить кодограмму
    /// </summary>
        public virtual sbyte? SendMisCx
        {
            get;
            set;
        }
    /// <summary>
    /// Автоматический запрос сообщений
    /// </summary>
        public virtual sbyte? MsgAutoRequest
        {
            get;
            set;
        }
    /// <summary>
    /// # # состояние подтверждения - только с движком PRDPRM
    /// </summary>
        public virtual short? PrdPrmState
        {
            get;
            set;
        }
    /// <summary>
    /// сервер
    /// </summary>
        public virtual string Host
        {
            get;
            set;
        }
    /// <summary>
    /// порт для TCP
    /// </summary>
        public virtual int? Port
        {
            get;
            set;
        }
    /// <summary>
    /// #
    /// следующий исходящий номер для обмена сериями
    /// </summary>
        public virtual short? SeriesNumSend
        {
            get;
            set;
        }
    /// <summary>
    /// #
    /// следующий входящий номер для обмена сериями
    /// </summary>
        public virtual short? SeriesNumRecv
        {
            get;
            set;
        }
    /// <summary>
    /// Признак начальных и конечных импульсов для stty.exe
    /// </summary>
        public virtual sbyte? StartImpulse
        {
            get;
            set;
        }
    /// <summary>
    /// Работа с многоадресной строкой
    /// </summary>
        public virtual sbyte? MultilineAddress
        {
            get;
            set;
        }
    /// <summary>
    /// Отпределяет, посылать квитанции или нет
    /// </summary>
        public virtual sbyte? SendQtaMsr
        {
            get;
            set;
        }
    /// <summary>
    /// Таймер на отправку входящих сообщений
    /// </summary>
        public virtual sbyte? WorkOnSchedule
        {
            get;
            set;
        }
    /// <summary>
    /// Определяет режим принятия длинных сообщений -
    /// получаем набор сообщений и склеиваем в одно
    /// этот параметр "работает" в том случае, если включен 
    /// режим супервайзора МБ
    /// </summary>
        public virtual sbyte? SplitText
        {
            get;
            set;
        }
    /// <summary>
    /// Отпределяет, обрабатывать ли КС из сообщений, присланных ОЦ ЕИСТОРК
    /// </summary>
        public virtual sbyte? CheckRecvSs
        {
            get;
            set;
        }
    /// <summary>
    /// #1 если да - выдача КС для сообщений, которые надо отправить по захвату
    /// </summary>
        public virtual sbyte? AutoSendSs
        {
            get;
            set;
        }
    /// <summary>
    /// Таблица СС
    /// </summary>
        public virtual string SsRating
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ChannelConfig).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='ChannelConfig'
         table='`channel_config`'
         >
    <id name='KeyId'
        column='`key_id`'
        >
      <generator class='increment'>
      </generator>
    </id>
    <property name='OpChannelSend'
              column='`op_channel_send`'
              />
    <property name='OpChannelRecv'
              column='`op_channel_recv`'
              />
    <property name='LastNumSend'
              column='`last_num_send`'
              />
    <property name='NextNumSend'
              column='`next_num_send`'
              />
    <property name='LastNumRecv'
              column='`last_num_recv`'
              />
    <property name='NextNumRecv'
              column='`next_num_recv`'
              />
    <property name='LastWorkDate'
              column='`last_work_date`'
              />
    <property name='CksAdr'
              column='`cks_adr`'
              />
    <property name='ChannelOwnAdr'
              column='`channel_own_adr`'
              />
    <property name='DevType'
              column='`dev_type`'
              />
    <property name='ComProtocol'
              column='`com_protocol`'
              />
    <property name='TcpProtocol'
              column='`tcp_protocol`'
              />
    <property name='ManDev'
              column='`man_dev`'
              />
    <property name='MaxLen'
              column='`max_len`'
              />
    <property name='Speed'
              column='`Speed`'
              />
    <property name='Csize'
              column='`Csize`'
              />
    <property name='CharacterSet'
              column='`character_set`'
              />
    <property name='UseSeparator'
              column='`use_separator`'
              />
    <property name='SendCx'
              column='`send_cx`'
              />
    <property name='SendLrCx'
              column='`send_lr_cx`'
              />
    <property name='SendMisCx'
              column='`send_mis_cx`'
              />
    <property name='MsgAutoRequest'
              column='`msg_auto_request`'
              />
    <property name='PrdPrmState'
              column='`prd_prm_state`'
              />
    <property name='Host'
              column='`Host`'
              />
    <property name='Port'
              column='`Port`'
              />
    <property name='SeriesNumSend'
              column='`series_num_send`'
              />
    <property name='SeriesNumRecv'
              column='`series_num_recv`'
              />
    <property name='StartImpulse'
              column='`start_impulse`'
              />
    <property name='MultilineAddress'
              column='`multiline_address`'
              />
    <property name='SendQtaMsr'
              column='`send_qta_msr`'
              />
    <property name='WorkOnSchedule'
              column='`work_on_schedule`'
              />
    <property name='SplitText'
              column='`split_text`'
              />
    <property name='CheckRecvSs'
              column='`check_recv_ss`'
              />
    <property name='AutoSendSs'
              column='`auto_send_ss`'
              />
    <property name='SsRating'
              column='`ss_rating`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
