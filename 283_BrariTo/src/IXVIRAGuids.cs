/*
 * Holds one fixed identifier string for each CTI server kind, so callers refer to a server kind by
 * field name instead of repeating the literal. Each value is a GUID in braced form: 32 hex digits
 * in 8-4-4-4-12 groups inside curly braces. Guid.Parse accepts this form.
 */
namespace BrariTo
{
	/// <summary>
	/// The members are static readonly fields rather than const. Code in another assembly therefore
	/// reads the current values at run time instead of copying them in when it is compiled.
	/// </summary>
	public static class IXVIRAGuids
	{
		/// <summary>
		/// The hex digits differ in case from entry to entry, with some groups lower case and
		/// others upper case. Compare these strings case-insensitively or parse them to Guid.
		/// Guid.ToString("B") emits lower case, so it would not equal an upper-case entry under
		/// ordinal comparison.
		/// </summary>
		public static readonly string COMMON_CTI_SERVER_GUID = @"{9DAB7987-D1B7-4ef0-9EAA-F5F0072C823D}";
		/// <summary>
		/// All 26 values are distinct, so each one identifies exactly one field.
		/// </summary>
		public static readonly string DS2000_LCR_CTI_SERVER_GUID = @"{975D54FF-C88F-4320-8188-DDF11A2C0A5F}";
		public static readonly string WSC_CTI_SERVER_GUID = @"{B6F92D81-48A1-4c46-A3F9-41723BB73861}";
		public static readonly string ELDERIX_CTI_SERVER_GUID = @"{8BC1DD5D-091A-4b8d-B156-F85231510761}";
		public static readonly string SPEAKERBUS_CTI_SERVER_GUID = @"{66C7063F-C8AF-4199-B2A5-F35317A288A1}";
		public static readonly string PSAP_CTI_SERVER_GUID = @"{881334F4-5799-45fe-805C-4158CB174D06}";
		public static readonly string MOTOROLA_CTI_SERVER_GUID = @"{08E8CE6A-0E44-4a76-B0D2-C9F973A95309}";
		public static readonly string EKISA_CTI_SERVER_GUID = @"{D8D45438-9F15-448e-AFF0-0652B991F33C}";
		public static readonly string VOSCREENREC_CTI_SERVER_GUID = @"{C9C6CE1A-7C88-447d-A959-67E43832E818}";
		public static readonly string VOXSMART_CTI_SERVER_GUID = @"{568DC90B-21CC-469b-AC16-FA4352AE8283}"; // SIPREC
		public static readonly string APDCORTEX_CTI_SERVER_GUID = @"{4B182FE6-9166-4B0E-B228-7C3EE40C1EEB}"; // APD Cortex
		public static readonly string ALCATEL_CTI_SERVER_GUID = @"{930479FF-DC0E-464f-B41C-6A2FB35DF6D8}"; // Alcatel OXE
		public static readonly string OPENTRADE_CTI_SERVER_GUID = @"{1FCAFFC6-42EC-4BC3-A7B8-4786254E25BF}"; // OpenTrade FIX
		public static readonly string GENESYS_CTI_SERVER_GUID = @"{5C3971FC-CEE3-4BAA-9F26-34099041E93D}"; // Genesys
		public static readonly string TRANSLINK_CTI_SERVER_GUID = @"{9194CBB3-B9CB-482c-B17B-618AD9C443E0}"; // TransLink by iSmart Technology
		public static readonly string CMI_CTI_SERVER_GUID = @"{5879927D-3349-43A1-BCB3-A8BD5B085E2D}"; // Contact Management Integration
		public static readonly string MESSAGING_CTI_SERVER_GUID = @"{403A7D01-6261-4C99-B6CE-C6B1F8761918}"; // Messaging Gateway
		public static readonly string AVAYA_CTI_SERVER_GUID = @"{4A303906-2176-4E78-8732-4B8415A4ABC3}"; // Avaya
		public static readonly string EADS_CTI_SERVER_GUID = @"{DD625C4D-6C1C-4506-9692-2DE78544D413}"; // EADS
		public static readonly string AVAYA_ACTIVE_CTI_SERVER_GUID = @"{314E8A53-7A91-4921-AFA0-77F1E05BE0BE}"; // Avaya Active Agents
		public static readonly string SHORETEL_CTI_SERVER_GUID = @"{DEC2E810-D0D7-436C-94E6-C92CF0B533B3}"; // Shoretel Switch
		public static readonly string AASTRA_CTI_SERVER_GUID = @"{21E85D0C-8440-469f-A231-478076894B2F}"; // Aastra Switch
		public static readonly string IPTRADE_CTI_SERVER_GUID = @"{929951AF-934D-4303-A2AD-B792C63DC053}"; // IPTrade Fix
		public static readonly string SIEMENS_TRADING_CTI_SERVER_GUID = @"{9D6FDE45-96D1-4369-9B99-2D40D2A74C39}"; // Cisco Unified Communications Manager (formerly Callmanager) - Siemens Trading
		public static readonly string BT_UNIFIED_TRADING_CTI_SERVER_GUID = @"{21416D98-6A99-4022-A0CC-ABB64CF3B19D}"; // CUCM CTI BT Unified Trading
		public static readonly string CISCO_ICM_CTI_SERVER_GUID = @"{8BB92BD5-1626-4F55-98BB-23C717E5FB8E}"; // Cisco Unified Comms Manager (formerly Callmanager) - ICM Enterprise / Cisco Unified Contact Center Express <= v10.5
	}
}
