// Part of the Independentsoft Exchange stand-in (see MailboxStore.cs): autodiscover answers from
// the accounts file of the local stand-in service.
using System;
using System.Collections.Generic;
using System.Net;

namespace Independentsoft.Exchange.Autodiscover
{
    public enum UserSettingName { UserDisplayName, ExternalEwsUrl }

    public class UserSetting
    {
        public UserSettingName Name { get; internal set; }
        public string Value { get; internal set; }
    }

    public class UserSettingList : List<UserSetting>
    {
        /// <summary>
        /// The setting of that name, or null when the answer holds none.
        /// </summary>
        public UserSetting this[UserSettingName p_name]
        {
            get { return Find(s => s.Name == p_name); }
        }
    }

    public class UserResponse
    {
        public UserSettingList UserSettings { get; } = new UserSettingList();
    }

    public class GetUserSettingsResponse
    {
        public IList<UserResponse> UserResponses { get; } = new List<UserResponse>();
    }

    public class AutodiscoverService
    {
        private readonly NetworkCredential m_credential;

        /// <summary>
        /// The URL is ignored here, and answers come from the local accounts file. The library
        /// sends its request to that URL.
        /// </summary>
        public AutodiscoverService(string p_url, NetworkCredential p_credential)
        {
            m_credential = p_credential;
        }

        public GetUserSettingsResponse GetUserSettings(string p_email, IList<UserSettingName> p_settings)
        {
            string displayName = MailboxStore.DisplayName(m_credential);
            if (displayName == null || !string.Equals(p_email, m_credential.UserName, StringComparison.OrdinalIgnoreCase))
                throw new ServiceRequestException("The request failed with HTTP status 401: Unauthorized.");
            UserResponse response = new UserResponse();
            response.UserSettings.Add(new UserSetting { Name = UserSettingName.UserDisplayName, Value = displayName });
            response.UserSettings.Add(new UserSetting { Name = UserSettingName.ExternalEwsUrl, Value = new Uri(MailboxStore.Mailbox(m_credential)).AbsoluteUri });
            GetUserSettingsResponse result = new GetUserSettingsResponse();
            result.UserResponses.Add(response);
            return result;
        }
    }
}
