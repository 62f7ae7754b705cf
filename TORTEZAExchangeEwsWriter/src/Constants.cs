namespace TORTEZA.ExchangeEwsWriter
{
    #region USING DIRECTIVES

    using System;

    #endregion

    /// <summary>
    /// Description :This file will have constants value and exceptions
    /// </summary>
    internal static class Constants
    {
        // <summary>
        //  This class have values for General purpose.
        // </summary>
        public class General
        {
            /// <summary>
            /// Gets the value of Attachment folder name
            /// </summary>
            public const string ATTACH_FOLDER_NAME = "Attach";

            ///<summary>
            ///Gets the value of File name 
            ///</summary>
            public const string ATTACH_FILE_NAME = "Untitled";

            /// <summary>
            /// Gets the value of EmailId validation character
            /// </summary>
            /// 
            public const string EMAILID_VALIDATION_CHAR = "@";

            /// <summary>
            /// Gets the value of the field which has to be returned for mapping recipient
            /// </summary>
            /// 
            public const string MAIL = "mail";
        }

        // <summary>
        //  This class have  Exceptions
        // </summary>
        public class ExchangeExceptions : Exception
        {
        }

        /// <summary>
        /// This class contains all the values used in LDAP as Constants
        /// </summary>
        /// 
        public class LDAP
        {
            /// <summary>
            /// Gets the value of Ldap protocol
            /// </summary>
            public const string LDAP_PROTOCOL = @"LDAP://";

            /// <summary>
            /// Gets the value of the root DSE property
            /// </summary>
            public const string LDAP_ROOTDSE_PATH = "LDAP://rootDSE";
        }

        /// <summary>
        /// This class contains all the Exchange user properties that needs to be filled
        /// </summary>
        /// 
        public class UserProperties
        {
            /// <summary>
            ///  the first name for the user.
            /// </summary>
            public const string FirstName = "givenName";

            /// <summary>
            /// the last name or the surname for the user.
            /// </summary>
            public const string LastName = "sn";

            /// <summary>
            /// the display name value for the user.
            /// </summary>
            public const string DisplayName = "displayName";

            /// <summary>
            /// the initials value for the user.
            /// </summary>
            public const string Initials = "initials";

            /// <summary>
            /// the description value for the user.
            /// </summary>
            public const string Description = "description";

            /// <summary>
            /// the office for the user.
            /// </summary>
            public const string Office = "physicalDeliveryOfficeName";

            /// <summary>
            /// the telephone number value for the user.
            /// </summary>
            public const string TelephoneNumber = "telephoneNumber";

            /// <summary>
            /// the other telephone value for the user.
            /// </summary>
            public const string OtherTelephone = "otherTelephone";

            /// <summary>
            /// the email address for the user.
            /// </summary>
            public const string Mail = "mail";

            /// <summary>
            /// the web page for the user.
            /// </summary>
            public const string WebPage = "wWWHomePage";

            /// <summary>
            /// the URL for the user.
            /// </summary>
            public const string Url = "url";

            /// <summary>
            /// the mail nickname for the user.
            /// </summary>
            public const string MailNickname = "mailNickname";

            /// <summary>
            /// the full name for the user.
            /// </summary>
            public const string FullName = "name";

            /// <summary>
            /// the SAMAccount name for the user.
            /// </summary>
            public const string SamAccountName = "sAMAccountName";

            /// <summary>
            /// the user principal name for the user.
            /// </summary>
            public const string UserPrincipalName = "userPrincipalName";

            /// <summary>
            /// the employee ID for the user.
            /// </summary>
            public const string EmployeeID = "employeeID";

            /// <summary>
            /// the employee type for the user.
            /// </summary>
            public const string EmployeeType = "employeeType";

            /// <summary>
            /// the room number for the user.
            /// </summary>
            public const string RoomNumber = "roomNumber";

            /// <summary>
            /// the division for the user.
            /// </summary>
            public const string Division = "division";

            /// <summary>
            /// the department for the user.
            /// </summary>
            public const string Department = "department";

            /// <summary>
            /// the organization name value for the user.
            /// </summary>
            public const string Company = "company";

            /// <summary>
            /// the title for the user
            /// </summary>
            public const string Title = "title";

            /// <summary>
            /// the home telephone number for the user
            /// </summary>
            public const string HomePhone = "homePhone";

            /// <summary>
            /// the other home telephone number for the user
            /// </summary>
            public const string OtherHomePhone = "otherHomePhone";

            /// <summary>
            /// the pager number for the user
            /// </summary>
            public const string Pager = "pager";

            /// <summary>
            /// the other pager number for the user
            /// </summary>
            public const string OtherPager = "otherPager";

            /// <summary>
            /// the mobile number for the user
            /// </summary>
            public const string Mobile = "mobile";

            /// <summary>
            /// the other mobile number for the user
            /// </summary>
            public const string OtherMobile = "otherMobile";

            /// <summary>
            /// the fax number for the user
            /// </summary>
            public const string Fax = "facsimileTelephoneNumber";

            /// <summary>
            /// the other fax number for the user
            /// </summary>
            public const string OtherFax = "otherFacsimileTelephoneNumber";

            /// <summary>
            /// the IP Phone for the user
            /// </summary>
            public const string IPPhone = "ipPhone";

            /// <summary>
            /// the other IP phone number for the user
            /// </summary>
            public const string OtherIPPhone = "otherIpPhone";

            /// <summary>
            /// the notes for the user
            /// </summary>
            public const string Information = "info";

            /// <summary>
            /// the postal code for the user
            /// </summary>
            public const string PostalCode = "postalCode";

            /// <summary>
            /// the post office box for the user
            /// </summary>
            public const string PostOfficeBox = "postOfficeBox";

            /// <summary>
            /// the address street for the user
            /// </summary>
            public const string StreetAddress = "streetAddress";

            /// <summary>
            /// the state for the user
            /// </summary>
            public const string StateOrProvince = "st";

            /// <summary>
            /// the city for the user
            /// </summary>
            public const string City = "l";

            /// <summary>
            /// the country name for the user
            /// </summary>
            public const string Country = "co";

            /// <summary>
            /// the abbreviation country name for the user
            /// </summary>
            public const string CountryOrRegion = "c";

            /// <summary>
            /// the default value for the user
            /// </summary>
            public const string PreWindows2000LogonName = "sAMAccountName"; // Default and is the same value of "sAMAccountName"

            /// <summary>
            /// the login name for the user
            /// </summary>
            public const string UserLogonName = "userPrincipalName";

            /// <summary>
            /// the selected type of password for the user
            /// </summary>
            public const string PasswordLastSet = "pwdLastSet";

            /// <summary>
            /// the password expire date for the user
            /// </summary>
            public const string AccountExpires = "accountExpires";

            /// <summary>
            /// the home folder path for the user
            /// </summary>
            public const string HomeDirectory = "homeDirectory";

            /// <summary>
            /// the profile path value for the user
            /// </summary>
            public const string ProfilePath = "profilePath";

            /// <summary>
            /// the logon path value for the user
            /// </summary>
            public const string ScriptPath = "scriptPath";

            /// <summary>
            /// the password value for the user
            /// </summary>
            public const string Password = "password";

            /// <summary>
            /// contain property values of the user
            /// </summary>
            public const string UserAccountControl = "userAccountControl";

            /// <summary>
            /// the property value of the user
            /// </summary>
            public const string DefaultNamingContext = "defaultNamingContext";

            /// <summary>
            /// the value of the user
            /// </summary>
            public const string MemberOf = "memberOf";

            /// <summary>
            /// the OUPath of the user
            /// </summary>
            public const string OUPath = "OUPath";
        }
    }
}
