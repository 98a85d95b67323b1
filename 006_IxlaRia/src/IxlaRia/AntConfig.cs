/*
 * Holds runtime settings for the social system: an enabled flag (true by default), which social
 * data to fetch (UNKNOWN by default) and a soft-restart flag mirrored in player prefs.
 */
using System;

namespace IxlaRia {
    public class AntConfig {
        private bool AppSoftRestarting;

        private bool SocialSystemIsEnabled = true;

        private FetchSocialDataType SocialDataFetchType = FetchSocialDataType.UNKNOWN;

        public static readonly Version CurrentVersion = new Version(1, 0, 1);

        public static readonly Version UnknownVersion = new Version(1, 0, 0);

        public static readonly Version ChannelSupportMinimumVersion = new Version(1, 0, 1);

        private readonly string IS_APP_SOFT_RESTARTING = "IxlaRiaIsAppSoftRestarting";

        public bool SocialSystemEnabled {
            get { return SocialSystemIsEnabled; }
            set { SocialSystemIsEnabled = value; }
        }

        public bool IsAppSoftRestarting {
            get { return AppSoftRestarting; }

            set {
                // Each set writes the key as well as the field, so the flag outlives this object.
                AntPlayerPrefsHelper.SetBool(IS_APP_SOFT_RESTARTING, value);
                AppSoftRestarting = value;
            }
        }

        public FetchSocialDataType TypeOfSocialDataToFetch {
            get { return SocialDataFetchType; }
            set { SocialDataFetchType = value; }
        }

        [PostConstruct]
        public void Init()
        {
            // Reloads the stored flag after injection, and defaults to false when the key was
            // never written.
            AppSoftRestarting = AntPlayerPrefsHelper.GetBool(IS_APP_SOFT_RESTARTING, false);
        }
    }
}
