// Part of the Independentsoft Exchange stand-in (see MailboxStore.cs): the item, recurrence and
// attachment types the program sets, kept as plain data that the stand-in service stores.
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public enum RequestServerVersion { Exchange2007, Exchange2010, Exchange2013 }
    public enum FolderClass { MailFolder, CalendarFolder, ContactFolder, JournalFolder, NoteFolder, TaskFolder }
    public enum BodyType { HTML, Text }
    public enum BusyStatus { Free, Tentative, Busy, Out }
    public enum Importance { Low, Normal, High, Custom }
    public enum Sensitivity { Normal, Personal, Private, Confidential }
    public enum FlagStatus { NotFlagged, Complete, Flagged }
    public enum FlagIcon { Red, Orange, Yellow, Green, Blue, Purple, Custom }
    public enum MessageFlag { Associated }
    public enum DayOfWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Day, Weekday, WeekendDay }
    public enum DayOfWeekIndex { First, Second, Third, Fourth, Last }
    public enum Month { January, February, March, April, May, June, July, August, September, October, November, December }
    public enum Gender { None, Female, Male }
    public enum TaskStatus { NotStarted, InProgress, Completed, WaitingOnOthers, Deferred }
    public enum Priority { Low, Normal, High }
    public enum NoteColor { None, Blue, Green, Yellow, Pink }
    public enum MapiPropertyType { Time }
    public enum StandardPropertySet { Common }

    public class Identity
    {
        public Identity(string p_address) { Address = p_address; }
        public string Address { get; private set; }
    }

    public class PropertyPath
    {
        public PropertyPath(string p_name) { Name = p_name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public static class FolderPropertyPath
    {
        public static readonly PropertyPath FolderId = new PropertyPath("FolderId");
    }

    public class PropertyTag
    {
        public PropertyTag(string p_name) { Name = p_name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public static class MapiPropertyTag
    {
        public static readonly PropertyTag PR_CAL_REMINDER_NEXT_TIME = new PropertyTag("PR_CAL_REMINDER_NEXT_TIME");
        public static readonly PropertyTag PR_DEFERRED_DELIVERY_TIME = new PropertyTag("PR_DEFERRED_DELIVERY_TIME");
        public static readonly PropertyTag PR_MESSAGE_DELIVERY_TIME = new PropertyTag("PR_MESSAGE_DELIVERY_TIME");
        public static readonly PropertyTag PR_CLIENT_SUBMIT_TIME = new PropertyTag("PR_CLIENT_SUBMIT_TIME");
        public static readonly PropertyTag PR_DEFERRED_SEND_TIME = new PropertyTag("PR_DEFERRED_SEND_TIME");
    }

    public class PropertyName
    {
        /// <summary>
        /// Only the name is kept. The property set and type arguments are dropped, while the
        /// library's PropertyName identifies a property by these as well.
        /// </summary>
        public PropertyName(string p_name, StandardPropertySet p_set, MapiPropertyType p_type) { Name = p_name; }
        public string Name { get; private set; }
    }

    public class ExtendedProperty
    {
        public ExtendedProperty(PropertyTag p_tag, DateTime p_value) { Tag = p_tag; Value = p_value; }
        public PropertyTag Tag { get; private set; }
        public DateTime Value { get; private set; }
        public override string ToString() { return Tag + "=" + Value.ToString("o"); }
    }

    public class Body
    {
        public Body(string p_text) : this(p_text, BodyType.Text) { }
        public Body(string p_text, BodyType p_type) { Text = p_text; Type = p_type; }
        public string Text { get; set; }
        public BodyType Type { get; private set; }
        public override string ToString() { return Text; }
    }

    public class Mailbox
    {
        public Mailbox() { }
        public Mailbox(string p_email) { EmailAddress = p_email; }
        public Mailbox(string p_email, string p_name) { EmailAddress = p_email; Name = p_name; }
        public string EmailAddress { get; set; }
        public string Name { get; set; }
        public override string ToString() { return string.IsNullOrEmpty(Name) ? EmailAddress : Name + " <" + EmailAddress + ">"; }
    }

    public class EmailAddress
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public override string ToString() { return Address; }
    }

    /// <summary>
    /// Empty here, so no category data can be set or read through this type.
    /// </summary>
    public class Category { }

    public class Attendee
    {
        public Attendee(string p_email) { EmailAddress = p_email; }
        public string EmailAddress { get; private set; }
        public override string ToString() { return EmailAddress; }
    }

    public class DistributionListMember
    {
        public DistributionListMember(Mailbox p_mailbox) { Mailbox = p_mailbox; }
        public Mailbox Mailbox { get; private set; }
        public override string ToString() { return Mailbox.ToString(); }
    }

    public class Flag
    {
        public FlagStatus Status { get; set; }
        public DateTime DueDate { get; set; }
    }

    /// <summary>
    /// Empty here, so no reminder data can be set or read through this type.
    /// </summary>
    public class Reminder { }

    public class InternetMessageHeader
    {
        public InternetMessageHeader(string p_name, string p_value) { Name = p_name; Value = p_value; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public override string ToString() { return Name + ": " + Value; }
    }

    public class TimeZoneDefinition
    {
        public TimeZoneDefinition(string p_name) { Name = p_name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public class GetServerTimeZonesResponse
    {
        public IList<TimeZoneDefinition> TimeZoneDefinitions { get; } = new List<TimeZoneDefinition>();
    }

    public class Response { }

    public abstract class RecurrencePattern
    {
        public override string ToString() { return Describe.Of(this); }
    }

    public class DailyRecurrencePattern : RecurrencePattern
    {
        public DailyRecurrencePattern(int p_interval) { Interval = p_interval; }
        public int Interval { get; private set; }
    }

    public class WeeklyRecurrencePattern : RecurrencePattern
    {
        public WeeklyRecurrencePattern(int p_interval, IList<DayOfWeek> p_days) { Interval = p_interval; DaysOfWeek = p_days; }
        public int Interval { get; private set; }
        public IList<DayOfWeek> DaysOfWeek { get; private set; }
    }

    public class AbsoluteMonthlyRecurrencePattern : RecurrencePattern
    {
        public AbsoluteMonthlyRecurrencePattern(int p_interval, int p_dayOfMonth) { Interval = p_interval; DayOfMonth = p_dayOfMonth; }
        public int Interval { get; private set; }
        public int DayOfMonth { get; private set; }
    }

    public class RelativeMonthlyRecurrencePattern : RecurrencePattern
    {
        public RelativeMonthlyRecurrencePattern(int p_interval, IList<DayOfWeek> p_days, DayOfWeekIndex p_index) { Interval = p_interval; DaysOfWeek = p_days; Index = p_index; }
        public int Interval { get; private set; }
        public IList<DayOfWeek> DaysOfWeek { get; private set; }
        public DayOfWeekIndex Index { get; private set; }
    }

    public class AbsoluteYearlyRecurrencePattern : RecurrencePattern
    {
        public AbsoluteYearlyRecurrencePattern(Month p_month, int p_dayOfMonth) { Month = p_month; DayOfMonth = p_dayOfMonth; }
        public Month Month { get; private set; }
        public int DayOfMonth { get; private set; }
    }

    public class RelativeYearlyRecurrencePattern : RecurrencePattern
    {
        public RelativeYearlyRecurrencePattern(Month p_month, IList<DayOfWeek> p_days, DayOfWeekIndex p_index) { Month = p_month; DaysOfWeek = p_days; Index = p_index; }
        public Month Month { get; private set; }
        public IList<DayOfWeek> DaysOfWeek { get; private set; }
        public DayOfWeekIndex Index { get; private set; }
    }

    public abstract class RecurrenceRange
    {
        protected RecurrenceRange(DateTime p_start) { StartDate = p_start; }
        public DateTime StartDate { get; private set; }
        public override string ToString() { return Describe.Of(this); }
    }

    public class NoEndRecurrenceRange : RecurrenceRange
    {
        public NoEndRecurrenceRange(DateTime p_start) : base(p_start) { }
    }

    public class NumberedRecurrenceRange : RecurrenceRange
    {
        public NumberedRecurrenceRange(DateTime p_start, int p_count) : base(p_start) { NumberOfOccurrences = p_count; }
        public int NumberOfOccurrences { get; private set; }
    }

    public class EndDateRecurrenceRange : RecurrenceRange
    {
        public EndDateRecurrenceRange(DateTime p_start, DateTime p_end) : base(p_start) { EndDate = p_end; }
        public DateTime EndDate { get; private set; }
    }

    public class Recurrence
    {
        public RecurrencePattern Pattern { get; set; }
        public RecurrenceRange Range { get; set; }
        public override string ToString() { return Pattern + " " + Range; }
    }

    public class TaskRecurrence : Recurrence { }

    public abstract class Attachment
    {
        public string Name { get; set; }
    }

    public class FileAttachment : Attachment
    {
        public FileAttachment(byte[] p_content, string p_name) { Content = p_content; Name = p_name; }
        public byte[] Content { get; private set; }
        public bool IsContactPhoto { get; set; }
        public string ContentId { get; set; }
    }

    public class ItemAttachment : Attachment
    {
        public ItemAttachment(Item p_item) { Item = p_item; }
        public Item Item { get; private set; }
    }

    public class ItemId
    {
        public ItemId() { }
        public ItemId(string p_id) { Id = p_id; }
        public string Id { get; internal set; }
        public override string ToString() { return Id; }
    }

    public class AttachmentId
    {
        internal AttachmentId(string p_id) { Id = p_id; }
        internal string Id { get; private set; }
        public override string ToString() { return Id; }
    }

    /// <summary>
    /// What every item kind shares.
    /// </summary>
    public abstract class Item
    {
        public string Subject { get; set; }
        public Body Body { get; set; }
        public byte[] BodyRtf { get; set; }
        public IList<string> Categories { get; } = new List<string>();
        public Importance Importance { get; set; } = Importance.Normal;
        public Sensitivity Sensitivity { get; set; }
        public IList<Attachment> Attachments { get; } = new List<Attachment>();
        public IList<ExtendedProperty> ExtendedProperties { get; } = new List<ExtendedProperty>();
        public bool ReminderIsSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
    }

    public class Message : Item
    {
        public IList<MessageFlag> MessageFlags { get; } = new List<MessageFlag>();
        public Mailbox From { get; set; }
        public IList<Mailbox> ToRecipients { get; } = new List<Mailbox>();
        public IList<Mailbox> CcRecipients { get; } = new List<Mailbox>();
        public IList<Mailbox> BccRecipients { get; } = new List<Mailbox>();
        public bool IsRead { get; set; }
        public DateTime DeferredDeliveryTime { get; set; }
        public DateTime DeferredSendTime { get; set; }
        public string FlagRequest { get; set; }
        public FlagStatus FlagStatus { get; set; }
        public FlagIcon FlagIcon { get; set; }
        public DateTime FlagCompleteTime { get; set; }
        public IList<InternetMessageHeader> InternetMessageHeaders { get; } = new List<InternetMessageHeader>();
    }

    public class Appointment : Item
    {
        public bool IsAllDayEvent { get; set; }
        public string Location { get; set; }
        public bool ReminderOverrideDefault { get; set; }
        public bool ReminderPlaySound { get; set; }
        public string ReminderSoundFile { get; set; }
        public DateTime ReminderDueBy { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public TimeZoneDefinition StartTimeZone { get; set; }
        public TimeZoneDefinition EndTimeZone { get; set; }
        public BusyStatus BusyStatus { get; set; }
        public bool IsResponseRequested { get; set; }
        public string RecurrencePattern { get; set; }
        public Recurrence Recurrence { get; set; }
        public IList<Attendee> OptionalAttendees { get; } = new List<Attendee>();
        public IList<Attendee> RequiredAttendees { get; } = new List<Attendee>();
    }

    public class Task : Item
    {
        public DateTime CommonEndDate { get; set; }
        public DateTime CommonStartDate { get; set; }
        public IList<string> Companies { get; } = new List<string>();
        public bool IsTeamTask { get; set; }
        public Priority Priority { get; set; }
        public TaskStatus Status { get; set; }
        public bool ReminderPlaySound { get; set; }
        public string ReminderSoundFile { get; set; }
        public DateTime ReminderTime { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime StartDate { get; set; }
        public TaskRecurrence Recurrence { get; set; }
        public double PercentComplete { get; set; }
    }

    public class Journal : Item
    {
        public string Type { get; set; }
        public IList<string> Companies { get; } = new List<string>();
        public int Duration { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsPrivate { get; set; }
        public string TypeDescription { get; set; }
        public IList<string> Contacts { get; } = new List<string>();
    }

    public class Note : Item
    {
        public NoteColor Color { get; set; }
    }

    public class DistributionList : Item
    {
        public string DisplayName { get; set; }
        public IList<DistributionListMember> Members { get; } = new List<DistributionListMember>();
    }

    public class Contact : Item
    {
        public string AssistantName { get; set; }
        public string AssistantPhone { get; set; }
        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessFax { get; set; }
        public string BusinessHomePage { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessPhone2 { get; set; }
        public string CallbackPhone { get; set; }
        public string CarPhone { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string Email1Address { get; set; }
        public string Email1DisplayName { get; set; }
        public string Email1Type { get; set; }
        public string Email2Address { get; set; }
        public string Email2DisplayName { get; set; }
        public string Email2Type { get; set; }
        public string Email3Address { get; set; }
        public string Email3DisplayName { get; set; }
        public string Email3Type { get; set; }
        public string FileAs { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Nickname { get; set; }
        public string Surname { get; set; }
        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeFax { get; set; }
        public string HomePhone { get; set; }
        public string HomePhone2 { get; set; }
        public string InstantMessengerAddress1 { get; set; }
        public string JobTitle { get; set; }
        public string Manager { get; set; }
        public string MobilePhone { get; set; }
        public string OfficeLocation { get; set; }
        public string OtherAddress { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressCountry { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherFax { get; set; }
        public string OtherPhone { get; set; }
        public string Pager { get; set; }
        public string PrimaryPhone { get; set; }
        public string Profession { get; set; }
        public string RadioPhone { get; set; }
        public string SpouseName { get; set; }
        public string Title { get; set; }
        public DateTime Birthday { get; set; }
        public DateTime WeddingAnniversary { get; set; }
        public IList<string> Children { get; } = new List<string>();
        public IList<string> Companies { get; } = new List<string>();
        public Gender Gender { get; set; }
    }
}
