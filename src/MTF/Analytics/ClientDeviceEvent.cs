/*
 * Reports the client's device profile as nine parameters of one event: locale, device name and
 * type, hardware version, operating system and its version, SDK version, timezone offset and
 * language. Two enums limit the device type and the operating system to fixed lists, and the other
 * seven values are free strings.
 */
using System;


namespace Pelsara.MTF.Analytics
{
    public class ClientDeviceEvent : AnalyticsEvent
    {
        /// <summary>
        /// Both enums end in UNKNOWN, and the parameters are typed to these enums, so a value
        /// outside the lists has to be mapped to UNKNOWN by the caller.
        /// </summary>
        public enum DeviceType
        {
            MOBILE_PHONE,
            TABLET,
            PC,
            CONSOLE,
            TV,
            HANDHELD,
            UNKNOWN
        }

        public enum OperatingSystem
        {
            WINDOWS,
            OSX,
            LINUX,
            IOS,
            TVOS,
            ANDROID,
            FIREOS,
            BLACKBERRY,
            UNKNOWN
        }


        /// <summary>
        /// timezoneOffset is a string, so its format is whatever the caller supplies; nothing here
        /// parses or normalises it, or any of the other strings.
        /// </summary>
        public ClientDeviceEvent( string userLocale, string deviceName, DeviceType deviceType, string hardwareVersion,
            OperatingSystem operatingSystem, string operatingSystemVersion, string sdkVersion, string timezoneOffset,
            string userLanguage )
            : base( AnalyticsEventName.clientDevice.ToString() )
        {
            AddParam( AnalyticsEventParamName.userLocale.ToString(), userLocale );
            AddParam( AnalyticsEventParamName.deviceName.ToString(), deviceName );
            AddParam( AnalyticsEventParamName.deviceType.ToString(), deviceType );
            AddParam( AnalyticsEventParamName.hardwareVersion.ToString(), hardwareVersion );
            AddParam( AnalyticsEventParamName.operatingSystem.ToString(), operatingSystem );
            AddParam( AnalyticsEventParamName.operatingSystemVersion.ToString(), operatingSystemVersion );
            AddParam( AnalyticsEventParamName.sdkVersion.ToString(), sdkVersion );
            AddParam( AnalyticsEventParamName.timezoneOffset.ToString(), timezoneOffset );
            AddParam( AnalyticsEventParamName.userLanguage.ToString(), userLanguage );
        }


        /// <summary>
        /// Send forwards the nine arguments in the same order. Several of them are adjacent
        /// strings, such as operatingSystemVersion and sdkVersion, so swapping two of them still
        /// compiles and sends the wrong data.
        /// </summary>
        public static new void Send(
            string userLocale,
            string deviceName,
            DeviceType deviceType,
            string hardwareVersion,
            OperatingSystem operatingSystem,
            string operatingSystemVersion,
            string sdkVersion,
            string timezoneOffset,
            string userLanguage )
        {
            new ClientDeviceEvent( userLocale, deviceName, deviceType, hardwareVersion, operatingSystem,
                operatingSystemVersion, sdkVersion, timezoneOffset, userLanguage ).SendInternal();
        }
    }
}
