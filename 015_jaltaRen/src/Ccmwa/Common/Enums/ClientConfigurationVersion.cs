namespace Ccmwa.Common.Enums;

/// <summary>
/// Defines the versions of configuration json files i.e. "clientConfig[-VERSION].json" with each number being equal to version*1000 + Rev
/// i.e. Version 7.1.2.0 equals 7120
/// </summary>
public enum ClientConfigurationVersion
{
    /// <summary>
    /// Zero marks a version that matched no known release.
    /// </summary>
    Unknown = 0,

    // known releases
    v7_0_0_0 = 7000,

    v7_0_0_2 = 7002,

    v7_0_1_0 = 7010,

    v7_1_0_0 = 7100,

    v7_1_0_1 = 7101,

    v7_1_1_0 = 7110,

    v7_1_1_1 = 7111,

    v7_1_2_0 = 7120,

    v7_1_2_1 = 7121,

    v7_1_3_0 = 7130,

    v7_1_3_1 = 7131,

    v7_1_3_2 = 7132,

    v8_0_0_0 = 8000,

    v8_0_0_1 = 8001,

    v8_0_1_0 = 8010,

    v8_1_0_0 = 8100,

    v8_1_0_1 = 8101,

    v8_1_1_1 = 8111,

    v8_1_2_0 = 8120,

    v9_0_0_0 = 9000
}
