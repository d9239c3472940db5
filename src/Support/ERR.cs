/*
 * Collects integer message identifiers as named constants.
 */
namespace Telvovio.Support.Database
{
    /// <summary>
    /// Identifikátory zpráv (hodnota je číslo na konci názvu)
    /// </summary>
    public static class ERR
    {
        /// <summary>
        /// These values are const, so they are copied into calling assemblies at build time, and
        /// changing one means rebuilding those assemblies. This name and
        /// ERR_ENUMERATIONOUTOFRANGE_25134_24100007 share 24100007, so the number alone cannot tell
        /// them apart, and they cannot both be case labels in one switch.
        /// </summary>
        public const int ERR_ARGUMENT_NULL_25134_24100007 = 24100007;
        public const int ERR_COMMAND_RUN_25134_23400506 = 23400506;
        public const int ERR_COMMAND_RUN_25134_23400507 = 23400507;
        public const int ERR_COMMAND_RUN_25134_23400509 = 23400509;
        public const int ERR_COMMAND_RUN_25134_23400519 = 23400519;
        public const int ERR_COMMAND_RUN_25134_24100011 = 24100011;
        public const int ERR_COMMAND_RUN_25134_24100025 = 24100025;
        public const int ERR_COMMAND_RUN_25134_24100026 = 24100026;
        public const int ERR_DATABASE_WRITE_25134_24100001 = 24100001;
        public const int ERR_DATABASE_WRITE_25134_24100013 = 24100013;
        public const int ERR_DATABASE_WRITE_25134_24100037 = 24100037;
        public const int ERR_ENUMERATIONOUTOFRANGE_25134_23400504 = 23400504;
        public const int ERR_ENUMERATIONOUTOFRANGE_25134_23400505 = 23400505;
        public const int ERR_ENUMERATIONOUTOFRANGE_25134_23400520 = 23400520;
        public const int ERR_ENUMERATIONOUTOFRANGE_25134_24100007 = 24100007;
        public const int ERR_ENUMERATIONOUTOFRANGE_25134_24100014 = 24100014;
        public const int ERR_SELECT_FAILED_SZRROS_25234_33000932 = 33000932;
    }
}
