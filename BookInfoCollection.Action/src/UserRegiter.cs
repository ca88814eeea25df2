/*
 * Decides, from the current machine's code returned by Util.GetMachineCode, which price-update
 * site and which extra features this installation gets, and whether it counts as a registered
 * user. Each check compares that code by exact string equality against a hard-coded list, top to
 * bottom; the first equal entry returns, and a code that matches nothing gets the method's
 * default. WriteRegiterCode and IsValidUser share one row of tb_SystemSetting, the one whose
 * SystemName is 'RegiterCode': the first stores a value there, and the second reads it back and
 * passes it to UserValidCheck together with the machine code. The class holds no state, and each
 * machine-based check asks Util.GetMachineCode for the code on every call. The lists are separate,
 * so one machine can pass one check and fail another.
 */
using System;
using DraraRia.Common;
using System.Configuration;

namespace BookInfoCollection.Action
{
	/// <summary>
	/// Only static members, so callers use the class name directly. The checks do not call each
	/// other, except that IsValidUser delegates to UserValidCheck. The only persistent input is the
	/// tb_SystemSetting row that WriteRegiterCode writes and IsValidUser reads. Everything else
	/// depends only on the machine code string, so for a given machine code each check returns the
	/// same answer every time it is called.
	/// </summary>
	public class UserRegiter
	{
		/// <summary>
		/// The constructor is empty. Every member is static, so creating an instance sets up
		/// nothing and has no effect on any of the checks.
		/// </summary>
		public UserRegiter()
		{
		}

        /// <summary>
        /// Stores a registration value by overwriting SystemValue in the settings row named
        /// 'RegiterCode'. The statement is an UPDATE, not an insert, so the row must already exist.
        /// If it does not, the statement matches zero rows and nothing is stored, and IsValidUser
        /// will later fail to find the row.
        /// </summary>
        public static  void  WriteRegiterCode(string regiterCode)
        {
            // The statement is built by string concatenation in three pieces. The spaces at the
            // start of each appended piece keep the keywords apart, for example between "Set" and
            // "SystemValue" and before "where". Dropping one of those spaces would merge two words
            // into invalid SQL.
            string sql = "Update tb_SystemSetting Set " ;   
            // The caller's text goes through DraraRia.Common.Util.FormatSql and is then placed
            // between single quotes as a string literal. Whatever escaping the literal needs is
            // left entirely to FormatSql. The value is stored as text whatever its form, and
            // IsValidUser later reads it back with ToString.
            sql += " SystemValue = '" + DraraRia.Common.Util.FormatSql(regiterCode)+ "'" ; 
            // Restricts the update to the row whose SystemName is 'RegiterCode'. The spelling must
            // match the WHERE clause in IsValidUser exactly, because the two methods find the
            // shared row only through this name. Any other settings rows are left untouched.
            sql += " where  SystemName = 'RegiterCode'" ; 
            // Runs the statement through the shared database operator returned by
            // Global.GetDBOperator. The return value of Exec is ignored, so the caller learns
            // neither whether a row changed nor how many rows were affected.
            Global.GetDBOperator().Exec(sql);

        }

		/// <summary>
		/// Reads the stored registration value, gets this machine's code and lets UserValidCheck
		/// decide. The order is fixed: the database query runs first, then the comparison. Any
		/// exception from the query or from the row lookup reaches the caller instead of becoming a
		/// false result.
		/// </summary>
		public static bool  IsValidUser()
		{
            // Selects SystemValue from the same settings row that WriteRegiterCode updates. The
            // name in the WHERE clause must stay identical in both methods.
            string sql = "select SystemValue from tb_SystemSetting ";   
            sql += "where SystemName = 'RegiterCode'";

            string machineName;
            // Unlike the other checks, this code is not trimmed before use. Only the entries in
            // UserValidCheck that compare userID.Trim() tolerate leading or trailing whitespace;
            // the plain entries need the exact string.
            string machineCode = Util.GetMachineCode();
            // Takes the first row of the first result table. If the query returns no row, Rows[0]
            // throws IndexOutOfRangeException rather than giving an empty value. A database null
            // in SystemValue is a DBNull, whose ToString gives an empty string. Despite its name,
            // the variable machineName holds the stored registration value.
            machineName = Global.GetDBOperator().Query(sql).Tables[0].Rows[0]["SystemValue"].ToString();

            // Argument order matters. The machine code becomes userID and the stored registration
            // value becomes userCode, which is the order of UserValidCheck's parameters.
            return UserValidCheck(machineCode,machineName);
        }

        #region 价格更新网站
        /// <summary>
        /// Chooses the base address for price updates. The machine code is compared first against a
        /// fixed table; if nothing matches, the WebsiteUrl application setting is used, and if that
        /// is missing too, a built-in default. Several codes map to the same address, so the table
        /// groups machines by site. Only an exact, case-sensitive match selects a site.
        /// </summary>
        public static string GetPriceUrl()
        {
            // Trimmed once here, so the later machineCode.Trim() calls in this method change
            // nothing, and entries with and without Trim compare the same way. Surrounding
            // whitespace from GetMachineCode therefore never stops a match.
            string machineCode = Util.GetMachineCode().Trim();
            // The first matching entry returns, so an entry's position decides only if the same
            // code is listed twice. A machine missing from this table is not refused; it goes on
            // to the configured or default address at the end.
            if (machineCode == "BFEBFBFF00000F6400E0B0E22FA2")
            {
                return "http://shop01.example";
            }
            if (machineCode == "BFEBFBFF000006FD00E060F815C6")
            {
                return "http://shop01.example";
            }
            if (machineCode == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return "http://shop01.example";
            }
            if (machineCode.Trim() == "078BFBFF00020FF23JT1M8MJ000FEAECAD41")
            {
                return "http://shop02.example";
            }
            if (machineCode.Trim() == "BFEBFBFF000006F60013A9A4B9BF")
            {
                return "http://shop02.example";
            }
            if (machineCode.Trim() == "BFEBFBFF000006F60018DEDB03CD")
            {
                return "http://shop02.example";
            }
            if (machineCode == "BFEBFBFF00000F41Y2BA4BZC0013D4E69D83")
            {
                return "http://shop03.example";
            }
            if (machineCode == "3FEBFBFF20000F244a34305354344242202020202020202020202020000AEB26B65A")
            {
                return "http://shop03.example";
            }
            if (machineCode.Trim() == "178BFBFF00060FB1WD-WCANMD2240820004618AD03F")
            {
                return "http://shop04.example";
            }
            if (machineCode.Trim() == "178BFBFF00060FB10004618AD03F")
            {
                return "http://shop04.example";
            }
            if (machineCode == "BFEBFBFF00000F293JX524RA00E04C3CFBA7")
            {
                return "http://shop05.example";
            }
            if (machineCode == "5LA1C0F300E04CE33EB1")
            {
                return "http://shop05.example";
            }
            if (machineCode == "178BFBFF00040FB2000B2F2285D9")
            {
                return "http://shop05.example";
            }
            if (machineCode == "BFEBFBFF00000F49001731859CFF")
            {
                return "http://shop06.example";
            }
            // Equality is exact, not a prefix test. For example, the code
            // "BFEBFBFF00000F41Y2BA4BZC0013D4E69D83" matches an earlier entry and gets the shop03
            // address. The short code "BFEBFBFF00000F41" is a different string, so it reaches this
            // entry and gets shop06. A longer code that merely starts with this one does not match
            // here.
            if (machineCode == "BFEBFBFF00000F41")
            {
                return "http://shop06.example";
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001CBF9F6E8F")
            {
                return "http://shop06.example";
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001A4B8E90B1")
            {
                return "http://shop06.example";
            }
            if (machineCode == "078BFBFF00040FC2NW9ZT6C3D3UL0016D31C2C7F")
            {
                return "http://shop07.example";
            }
            if (machineCode == "078BFBFF00040FF26PS2D04H001921C8FD9A")
            {
                return "http://shop07.example";
            }
            if (machineCode == "078BFBFF00020FC23HV4MH2D0019217678E1")
            {
                return "http://shop07.example";
            }
            if (machineCode == "AFEBFBFF000006F600030D5F601E")
            {
                return "http://shop07.example";
            }
            if (machineCode == "BFEBFBFF00000F65L2480BKG00E02707268D")
            {
                return "http://shop08.example";
            }
            if (machineCode == "0383F9FF000006B196GM0183T00D05933DF3E")
            {
                return "http://shop08.example";
            }
            if (machineCode == "178BFBFF00060FB100E04D73D58D")
            {
                return "http://shop09.example";
            }
            if (machineCode == "AFEBFBFF00010661003018A30691")
            {
                return "http://shop09.example";
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020000AEB162743")
            {
                return "http://shop10.example";
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020001D0F198D2F")
            {
                return "http://shop10.example";
            }
            // This code gets the same address as the final default, but because it returns here it
            // bypasses the WebsiteUrl setting below. Setting WebsiteUrl therefore never changes
            // the result for this machine.
            if (machineCode == "BFEBFBFF000006F20019211F70D5")
            {
                return "http://www.vendor.example";
            }
            // Reached only when no listed code matched. The value comes from the appSettings
            // section of the application configuration under the key "WebsiteUrl".
            string websiteUrl = ConfigurationSettings.AppSettings["WebsiteUrl"];
            // The indexer gives null when the key is absent, and IsNullOrEmpty treats that the
            // same as an empty value. In both cases the method falls through to the default. Any
            // non-empty setting is returned exactly as written, without trimming or checking.
            if (!string.IsNullOrEmpty(websiteUrl))
            {
                return websiteUrl;
            }
            // Default address when neither the table nor the configuration supplies one.
            return "http://www.vendor.example";
        }

        /// <summary>
        /// Returns whether this machine may use price updating. It walks a fixed list of codes in
        /// order, and the first equal entry decides. Most entries return true; a few return false
        /// and end the search early. An unlisted code gives false. The list is kept separately from
        /// GetPriceUpdateUserID and GetPriceUrl, so the three do not always agree for the same
        /// machine.
        /// </summary>
        public static bool IsPriceUpdateUser()
        {
            // Trimmed once, so the later machineCode.Trim() comparisons in this method behave the
            // same as the plain ones.
            string machineCode = Util.GetMachineCode().Trim();
            // This code and "AFE9FBFF000006EC5PJ61VP3" further down also appear in IsKfzUser,
            // IsJiaUser, IsFmUser and IsWenUser. Machines with either code pass all of those
            // checks as well as this one.
            if (machineCode == "3FEBFBFF20000F133HV4Y4N14C0010B44834")
            {
                return true;
            }
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return true;
            }

            if (machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return true;
            }

            if (machineCode == "BFEBFBFF00000F6400E0B0E22FA2")
            {
                return true;
            }
            
            if (machineCode == "BFEBFBFF000006FD00E060F815C6")
            {
                return true;
            }

            if (machineCode == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return true;
            }
            if (machineCode == "AFE9FBFF000006EC5PJ61VP30019E07B5928")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC2WD-WXEZ057918540016362C8EFA")
            {
                return true;
            }
            if (machineCode == "5JV5485R")
            {
                return true;
            }
            // Some codes contain inner spaces. Trim removes only leading and trailing whitespace,
            // so these spaces must be present in the machine code exactly as listed for the entry
            // to match.
            if (machineCode == "BFEBFBFF00000F344457572d4143414c303137333938 039 0 0 0 0")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F27UPG3P3300HG8")
            {
                return true;
            }
            if (machineCode == "078BFBFF00040FC2NW9ZT6C3D3UL0016D31C2C7F")
            {
                return true;
            }
            if (machineCode == "078BFBFF00040FF26PS2D04H001921C8FD9A")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC23HV4MH2D0019217678E1")
            {
                return true;
            }
            if (machineCode == "AFEBFBFF000006F600030D5F601E")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F49001731859CFF")
            {
                return true;
            }
            // A short code matches only when the whole machine code equals it. A longer code
            // beginning with these characters does not match and is compared against the remaining
            // entries.
            if (machineCode == "BFEBFBFF00000F41")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001CBF9F6E8F")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001A4B8E90B1")
            {
                return true;
            }
            if (machineCode.Trim() == "178BFBFF00060FB1WD-WCANMD2240820004618AD03F")
            {
                return true;
            }
            if (machineCode == "178BFBFF00060FB10004618AD03F")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F29Y2Q8BREE")
            {
                return true;
            }
            if (machineCode == "BFE9FBFF000006ECMPBDRAXNHH6P4G")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF000006FD001CBF769996")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F295JVRDDVY00138F6AE0E4")
            {
                return true;
            }
            if (machineCode == "A7E9F9BF00000695MPB2LAX2ENHRYM000D605EEE40")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006FD001D92777589")
            {
                return true;
            }
            if (machineCode == "WD-WCAAT9090968")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F6400E0B0E22FA2")
            {
                return true;
            }
            if (machineCode.Trim() == "5JVB3S0600FF5C442360")
            {
                return true;
            }
            if (machineCode.Trim() == "5JVB3S060040051385FF")
            {
                return true;
            }
            if (machineCode.Trim() == "A7E9F9BF00000695MPB2PAX2JYGJ6M")
            {
                return true;
            }
            if (machineCode.Trim() == "178BFBFF00060FB2001CF101DAC6")
            {
                return true;
            }
            if (machineCode.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH0011252F8B1D")
            {
                return true;
            }
            if (machineCode.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH000E9B6E6EF9")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF000006FBWD-WXE208FM1115001F3B398FF9")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAMD2107489001485D7D5A7")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC2WD-WMAM9A788276001485D7F096")
            {
                return true;
            }
            if (machineCode == "078BFBFF00020FC22020202057202D444D574D414139383732383637001485D7F096")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F43324c4b324847474c2020202020202020202020200015F29EC4D5")
            {
                return true;
            }
            // This entry returns false. That matches the method's default, but the search stops
            // here. The next entry, which differs only in the middle part of the string, returns
            // true, so near-identical codes can get opposite answers.
            if (machineCode.Trim() == "00000055D3540681WD-WCAJ92185533000B6A58269D")
            {
                return false;
            }
            if (machineCode.Trim() == "00000055D35406814457572d4143394a313235383335203320202020000B6A58269D")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FF24LS393V000F0CF867105")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FF24LS393V000F0CF867105")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FF25PS0Z3W9000FEA545F2E")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FF2000FEA545F2E")
            {
                return true;
            }
            if (machineCode == "0383FBFF00000681WD-WMAJ943814720019E001FCFD")
            {
                return true;
            }
            if (machineCode == "BFE9FBFF000006ECSB2E41H7G6U3KE001B240848F9")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006F25236305750585853202020202020202020202020001D9206C03B")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F4700167669B442")
            {
                return true;
            }
            if (machineCode.Trim() == "3FEBF9FF00000F243HR1AGB600105CB93D73")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00020FF2PFD815S6UVR5DM001478811A1C")
            {
                return true;
            }
            // This entry and the one that follows both return false, but the entry after them
            // returns true. Every code has to be checked on its own, because entries sharing a
            // prefix do not share a result.
            if (machineCode.Trim() == "078BFBFF00020FC25LR0WTP1")
            {
                return false;
            }
            if (machineCode.Trim() == "078BFBFF00020FC2000461A2C358")
            {
                return false;
            }
            if (machineCode.Trim() == "078BFBFF00020FC22004123031AB")
            {
                return true;
            }
            // Returns false for this code. Under GetPriceUpdateUserID the same code still maps to
            // a non-empty ID, so callers must not treat a non-empty ID as proof that this method
            // returns true.
            if (machineCode.Trim() == "078BFBFF00020FC24457572d41435441363530313835 038 0 0 0 02004123031AE")
            {
                return false;
            }
            if (machineCode.Trim() == "078BFBFF00020FF23JT1M8MJ000FEAECAD41")
            {
                return true;
            }
             if (machineCode.Trim() == "BFEBFBFF000006F60013A9A4B9BF")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF000006F60018DEDB03CD")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F295JVBSS3W00115B09935B")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F65L2480BKG00E02707268D")
            {
                return true;
            }
            if (machineCode == "0383F9FF000006B196GM0183T00D05933DF3E")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F295JX4WFPR00115B4AA8D2")
            {
                return true;
            }
            if (machineCode == "178BFBFF00040FB2000B2F2285D9")
            {
                return true;
            }
            if (machineCode == "5LA1C0F300E04CE33EB1")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F41Y2BA4BZC0013D4E69D83")
            {
                return true;
            }
            if (machineCode == "3FEBFBFF20000F244a34305354344242202020202020202020202020000AEB26B65A")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020000AEB162743")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020001D0F198D2F")
            {
                return true;
            }
            if (machineCode.Trim() == "00000055DEDA06A0WD-WMAM9U96094400E04C8AB368")
            {
                return true;
            }
            if (machineCode.Trim() == "BFE9FBFF000006EC5LY51AAF001B2448A61D")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F414JV3DXZ400142A0666D1")
            {
                return true;
            }
            if (machineCode == "178BFBFF00060FB100E04D73D58D")
            {
                return true;
            }
            if (machineCode == "AFEBFBFF00010661003018A30691")
            {
                return true;
            }
            if (machineCode == "WD-WMAM9T184117")
            {
                return true;
            }
            if (machineCode == "0383F9FF000006B1CSH305DAGU3LNB")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F2930534a30344a5830303138353737202020202020")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F2930534a30344a583030313835373720202020202000E04CC00333")
            {
                return true;
            }
            if (machineCode == "0383F9FF000006B1CSH305DAGU3LNB00D059CBF443")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F34WD-WMAJ5182864900115B882479")
            {
                return true;
            }
            if (machineCode == "3FEBFBFF00000F127EJ1BL27000D87144315")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006F20019211F70D5")
            {
                return true;
            }
            if (machineCode == "A7E9F9BF00000695TU1DORDG000D605D0977")
            {
                return true;
            }
            if (machineCode.Trim() == "0000005500000F134457572d414d5736373132323535 032 0 0 0 0008029694B6B")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F294457572d41433144383937303334 035 0 0 0 0000795A6F4C6")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F29WD-WCAD1980743500030FF7B6EE")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF00000F295LAB93GH000D87EE2E14")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FC25LY35BT9001A92BFAD56")
            {
                return true;
            }
            if (machineCode.Trim() == "078BFBFF00040FC2001A92BFAD56")
            {
                return true;
            }
            if (machineCode == "AFE9FBFF000006D8HKA214AJCJ4GZE001731D536DC")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006F2001AA0387961")
            {
                return true;
            }
            if (machineCode == "178BFBFF00060FB1001E8C54C3DF")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006FDS18NJD0Q40407400030D8CDCAE")
            {
                return true;
            }
            if (machineCode == "0383F9FF000006B15FBBG4ZE0019E02EFBCC")
            {
                return true;
            }
            if (machineCode == "0383F9FF000006B15FBBG4ZE001D0F158C35")
            {
                return true;
            }
            if (machineCode == "178BFBFF00060FB1PFD212S2U6A9WD003018A06E97")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF000006FD00E0B0F1FF44")
            {
                return true;
            }
            // No entry matched, so the machine is not treated as a price-update user.
            return false;
        }

         /// <summary>
         /// Maps this machine's code to a price-update account name by ordered exact comparison and
         /// returns an empty string when no entry matches. Several codes share one name, and
         /// entries for the same name are not always next to each other. The list differs from
         /// IsPriceUpdateUser in both directions. For example, "078BFBFF00020FC25LR0WTP1" gets a
         /// name here but false there. "BFEBFBFF000006FD00E060F815C6" gets true there but no name
         /// here.
         /// </summary>
         public static string  GetPriceUpdateUserID()
        {
            // Trimmed once, so the later machineCode.Trim() comparisons in this method behave the
            // same as the plain ones.
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "3FEBFBFF20000F133HV4Y4N14C0010B44834")
            {
                return "priceuser01";
            }
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return "priceuser01";
            }

            if (machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return "priceuser02";
            }

            if (machineCode == "AFE9FBFF000006EC5PJ61VP30019E07B5928")
            {
                return "priceuser02";
            }

            if (machineCode == "BFEBFBFF00000F6400E0B0E22FA2")
            {
                return "priceuser03";
            }
            if (machineCode == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return "priceuser03";
            }
            if (machineCode == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return "priceuser03";
            }
            if (machineCode == "078BFBFF00020FC2WD-WXEZ057918540016362C8EFA")
            {
                return "priceuser04";
            }
            if (machineCode == "5JV5485R")
            {
                return "priceuser04";
            }
            if (machineCode == "BFEBFBFF00000F344457572d4143414c303137333938 039 0 0 0 0")
            {
                return "priceuser05";
            }
            if (machineCode == "BFEBFBFF00000F27UPG3P3300HG8")
            {
                return "priceuser05";
            }
            if (machineCode == "078BFBFF00040FC2NW9ZT6C3D3UL0016D31C2C7F")
            {
                return "priceuser06";
            }
            if (machineCode == "078BFBFF00040FF26PS2D04H001921C8FD9A")
            {
                return "priceuser06";
            }
            if (machineCode == "078BFBFF00020FC23HV4MH2D0019217678E1")
            {
                return "priceuser06";
            }
            if (machineCode == "AFEBFBFF000006F600030D5F601E")
            {
                return "priceuser06";
            }
            if (machineCode == "BFEBFBFF00000F49001731859CFF")
            {
                return "priceuser07";
            }
            if (machineCode == "BFEBFBFF00000F41")
            {
                return "priceuser07";
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001CBF9F6E8F")
            {
                return "priceuser07";
            }
            if (machineCode == "BFEBFBFF000006FD702172BBC000GW7JN2CK001A4B8E90B1")
            {
                return "priceuser07";
            }
            if (machineCode.Trim() == "178BFBFF00060FB1WD-WCANMD2240820004618AD03F")
            {
                return "priceuser08";
            }
            if (machineCode == "178BFBFF00060FB10004618AD03F")
            {
                return "priceuser08";
            }
            if (machineCode == "BFEBFBFF00000F29Y2Q8BREE")
            {
                return "priceuser09";
            }
            if (machineCode == "BFE9FBFF000006ECMPBDRAXNHH6P4G")
            {
                return "priceuser09";
            }
            if (machineCode.Trim() == "BFEBFBFF000006FD001CBF769996")
            {
                return "priceuser09";
            }
            if (machineCode == "BFEBFBFF00000F295JVRDDVY00138F6AE0E4")
            {
                return "priceuser10";
            }
            if (machineCode == "A7E9F9BF00000695MPB2LAX2ENHRYM000D605EEE40")
            {
                return "priceuser11";
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return "priceuser11";
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return "priceuser11";
            }
            // Short codes such as this one match only machines whose entire code is exactly this
            // string. They are compared independently of the longer codes that start with the same
            // characters.
            if (machineCode == "BFEBFBFF000006F2")
            {
                return "priceuser11";
            }
            if (machineCode == "BFEBFBFF000006FD001D92777589")
            {
                return "priceuser11";
            }
            if (machineCode == "WD-WCAAT9090968")
            {
                return "priceuser12";
            }
            if (machineCode == "BFEBFBFF00000F64")
            {
                return "priceuser12";
            }
            if (machineCode.Trim() == "5JVB3S0600FF5C442360")
            {
                return "priceuser13";
            }
            if (machineCode.Trim() == "5JVB3S060040051385FF")
            {
                return "priceuser13";
            }
            if (machineCode.Trim() == "A7E9F9BF00000695MPB2PAX2JYGJ6M")
            {
                return "priceuser14";
            }
            if (machineCode.Trim() == "178BFBFF00060FB2001CF101DAC6")
            {
                return "priceuser15";
            }
            if (machineCode.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH0011252F8B1D")
            {
                return "priceuser16";
            }
            if (machineCode.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH000E9B6E6EF9")
            {
                return "priceuser16";
            }
            if (machineCode.Trim() == "BFEBFBFF000006FBWD-WXE208FM1115001F3B398FF9")
            {
                return "priceuser16";
            }
            if (machineCode == "078BFBFF00020FC2WD-WCAMD2107489001485D7D5A7")
            {
                return "priceuser17";
            }
            if (machineCode == "078BFBFF00020FC2WD-WMAM9A788276001485D7F096")
            {
                return "priceuser17";
            }
            if (machineCode == "078BFBFF00020FC22020202057202D444D574D414139383732383637001485D7F096")
            {
                return "priceuser17";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F43324c4b324847474c2020202020202020202020200015F29EC4D5")
            {
                return "priceuser18";
            }
            // This code gets an account name here even though IsPriceUpdateUser returns false for
            // it. The entry after it maps a related code to the same name.
            if (machineCode.Trim() == "00000055D3540681WD-WCAJ92185533000B6A58269D")
            {
                return "priceuser19";
            }
            if (machineCode.Trim() == "00000055D35406814457572d4143394a313235383335203320202020000B6A58269D")
            {
                return "priceuser19";
            }
            if (machineCode.Trim() == "078BFBFF00040FF24LS393V000F0CF867105")
            {
                return "priceuser20";
            }
            if (machineCode.Trim() == "078BFBFF00040FF24LS393V000F0CF867105")
            {
                return "priceuser20";
            }
            if (machineCode.Trim() == "078BFBFF00040FF25PS0Z3W9000FEA545F2E")
            {
                return "priceuser21";
            }
            if (machineCode.Trim() == "078BFBFF00040FF2000FEA545F2E")
            {
                return "priceuser21";
            }
            if (machineCode == "0383FBFF00000681WD-WMAJ943814720019E001FCFD")
            {
                return "priceuser22";
            }
            if (machineCode == "BFE9FBFF000006ECSB2E41H7G6U3KE001B240848F9")
            {
                return "priceuser22";
            }
            if (machineCode == "BFEBFBFF000006F25236305750585853202020202020202020202020001D9206C03B")
            {
                return "priceuser22";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F4700167669B442")
            {
                return "priceuser23";
            }
            if (machineCode.Trim() == "3FEBF9FF00000F243HR1AGB600105CB93D73")
            {
                return "priceuser24";
            }
            if (machineCode.Trim() == "078BFBFF00020FF2PFD815S6UVR5DM001478811A1C")
            {
                return "priceuser25";
            }
            // The four entries from here share one account name. Under IsPriceUpdateUser, three of
            // these codes return false and only one returns true.
            if (machineCode.Trim() == "078BFBFF00020FC25LR0WTP1")
            {
                return "priceuser26";
            }
            if (machineCode.Trim() == "078BFBFF00020FC2000461A2C358")
            {
                return "priceuser26";
            }
            if (machineCode.Trim() == "078BFBFF00020FC22004123031AB")
            {
                return "priceuser26";
            }
            if (machineCode.Trim() == "078BFBFF00020FC24457572d41435441363530313835 038 0 0 0 02004123031AE")
            {
                return "priceuser26";
            }
            if (machineCode.Trim() == "078BFBFF00020FF23JT1M8MJ000FEAECAD41")
            {
                return "priceuser27";
            }
            if (machineCode.Trim() == "BFEBFBFF000006F60013A9A4B9BF")
            {
                return "priceuser27";
            }
            if (machineCode.Trim() == "BFEBFBFF000006F60018DEDB03CD")
            {
                return "priceuser27";
            }
            if (machineCode == "BFEBFBFF00000F295JVBSS3W00115B09935B")
            {
                return "priceuser28";
            }
            if (machineCode == "BFEBFBFF00000F295JX4WFPR00115B4AA8D2")
            {
                return "priceuser28";
            }
            if (machineCode == "BFEBFBFF00000F65L2480BKG00E02707268D")
            {
                return "priceuser29";
            }
            if (machineCode == "0383F9FF000006B196GM0183T00D05933DF3E")
            {
                return "priceuser29";
            }
            if (machineCode == "178BFBFF00040FB2000B2F2285D9")
            {
                return "priceuser30";
            }
            if (machineCode == "5LA1C0F300E04CE33EB1")
            {
                return "priceuser30";
            }
            if (machineCode == "BFEBFBFF00000F41Y2BA4BZC0013D4E69D83")
            {
                return "priceuser31";
            }
            if (machineCode == "3FEBFBFF20000F244a34305354344242202020202020202020202020000AEB26B65A")
            {
                return "priceuser31";
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020000AEB162743")
            {
                return "priceuser32";
            }
            if (machineCode == "BFEBFBFF00000F4130534132314a5930343332363132202020202020001D0F198D2F")
            {
                return "priceuser32";
            }
            if (machineCode.Trim() == "00000055DEDA06A0WD-WMAM9U96094400E04C8AB368")
            {
                return "priceuser33";
            }
            if (machineCode.Trim() == "BFE9FBFF000006EC5LY51AAF001B2448A61D")
            {
                return "priceuser34";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F414JV3DXZ400142A0666D1")
            {
                return "priceuser35";
            }
            if (machineCode == "178BFBFF00060FB100E04D73D58D")
            {
                return "priceuser36";
            }
            if (machineCode == "AFEBFBFF00010661003018A30691")
            {
                return "priceuser36";
            }
            if (machineCode == "WD-WMAM9T184117")
            {
                return "priceuser37";
            }
            if (machineCode == "0383F9FF000006B1CSH305DAGU3LNB")
            {
                return "priceuser37";
            }
            if (machineCode == "BFEBFBFF00000F2930534a30344a5830303138353737202020202020")
            {
                return "priceuser37";
            }
            if (machineCode == "BFEBFBFF00000F2930534a30344a583030313835373720202020202000E04CC00333")
            {
                return "priceuser37";
            }
            if (machineCode == "0383F9FF000006B1CSH305DAGU3LNB00D059CBF443")
            {
                return "priceuser37";
            }
            if (machineCode == "BFEBFBFF00000F34WD-WMAJ5182864900115B882479")
            {
                return "priceuser38";
            }
            if (machineCode == "3FEBFBFF00000F127EJ1BL27000D87144315")
            {
                return "priceuser38";
            }
            if (machineCode == "BFEBFBFF000006F20019211F70D5")
            {
                return "priceuser39";
            }
            if (machineCode == "A7E9F9BF00000695TU1DORDG000D605D0977")
            {
                return "priceuser40";
            }
            if (machineCode.Trim() == "0000005500000F134457572d414d5736373132323535 032 0 0 0 0008029694B6B")
            {
                return "priceuser40";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F294457572d41433144383937303334 035 0 0 0 0000795A6F4C6")
            {
                return "priceuser40";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F29WD-WCAD1980743500030FF7B6EE")
            {
                return "priceuser40";
            }
            if (machineCode.Trim() == "BFEBFBFF00000F295LAB93GH000D87EE2E14")
            {
                return "priceuser40";
            }
            if (machineCode.Trim() == "078BFBFF00040FC25LY35BT9001A92BFAD56")
            {
                return "priceuser41";
            }
            if (machineCode.Trim() == "078BFBFF00040FC2001A92BFAD56")
            {
                return "priceuser41";
            }
            if (machineCode == "AFE9FBFF000006D8HKA214AJCJ4GZE001731D536DC")
            {
                return "priceuser42";
            }
            if (machineCode == "BFEBFBFF000006F2001AA0387961")
            {
                return "priceuser42";
            }
            if (machineCode == "178BFBFF00060FB1001E8C54C3DF")
            {
                return "priceuser43";
            }
            if (machineCode == "BFEBFBFF000006FDS18NJD0Q40407400030D8CDCAE")
            {
                return "priceuser43";
            }
            if (machineCode == "0383F9FF000006B15FBBG4ZE0019E02EFBCC")
            {
                return "priceuser44";
            }
            if (machineCode == "0383F9FF000006B15FBBG4ZE001D0F158C35")
            {
                return "priceuser44";
            }
            // This entry returns a name already used much earlier in the list. Names are not
            // grouped by position, so finding every code for one account means searching the whole
            // method.
            if (machineCode == "BFEBFBFF00000F294JV10CZZ00E04CD571ED")
            {
                return "priceuser10";
            }
            if (machineCode == "178BFBFF00060FB1PFD212S2U6A9WD003018A06E97")
            {
                return "priceuser45";
            }
            if (machineCode == "BFEBFBFF000006FD00E0B0F1FF44")
            {
                return "priceuser45";
            }
            // No entry matched. The result is an empty string, not null, so callers can test it
            // with IsNullOrEmpty or a plain comparison with "".
            return "";
        }
        #endregion


        /// <summary>
        /// Grants this feature only to the seven codes listed. The code is trimmed, each comparison
        /// is exact and case-sensitive, and any other code, including an empty one, gives false.
        /// </summary>
        public static bool IsKfzUser()
        {
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return true;
            }
            if(machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return true;
            }
            // The first matching entry returns, and every entry in this method returns true. The
            // order of these entries therefore does not change the result.
            if(machineCode=="BFEBFBFF000006F2000000000010")
            {
                return true;
            }
            if(machineCode=="WD-WMAM9L71646400E04CF09619")
            {
                return true;
            }
            if(machineCode=="BFEBFBFF00000F34000B2F02A81C")
            {
                return true;
            }
            if(machineCode=="BFEBFBFF000006F2")
            {
                return true;
            }
            if(machineCode=="BFEBFBFF00000F490016EC1FEE95")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Grants this limit to the three listed codes only. Anything else, including a code that
        /// is empty after trimming, gives false. The Trim in the third comparison has no extra
        /// effect, because the code is already trimmed.
        /// </summary>
        public static bool IsDangDangLimitUser()
        {
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "AFEBFBFF00010661SB2241KGE06Y1E")
            {
                return true;
            }
            // A short code: it matches only when GetMachineCode returns exactly these characters,
            // apart from surrounding whitespace.
            if (machineCode == "3FEBF9FF00000F12")
            {
                return true;
            }
            if (machineCode.Trim() == "AFE9FBFF000006D8NSA1T632H6DS")
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Grants this feature to five fixed codes after trimming. Two of them are the codes shared
        /// with the other feature checks and with IsPriceUpdateUser. The rest are specific to this
        /// method.
        /// </summary>
        public static bool IsJiaUser()
        {
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return true;
            }
            if (machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return true;
            }
            if (machineCode == "5LA1C0F300E04CE33EB1")
            {
                return true;
            }
            if (machineCode == "BFEBFBFF00000F293JX524RA00E04C3CFBA7")
            {
                return true;
            }
            if (machineCode =="3FEBFBFF21B40F135LA5Q4N1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Grants this feature to three trimmed codes. The first two are the same pair that pass
        /// IsKfzUser, IsJiaUser and IsWenUser. Every other code gives false.
        /// </summary>
        public static bool IsFmUser()
        {
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return true;
            }
            if (machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return true;
            }
            if (machineCode.Trim() == "BFEBFBFF000006F2001A4D64D539")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as the other feature checks: the code is trimmed once and compared against
        /// three entries, two of them the shared pair. The third entry here also appears in
        /// UserValidCheck's list.
        /// </summary>
        public static bool IsWenUser()
        {
            string machineCode = Util.GetMachineCode().Trim();
            if (machineCode == "3FEBFBFF20000F133HV4Y4N1")
            {
                return true;
            }
            if (machineCode == "AFE9FBFF000006EC5PJ61VP3")
            {
                return true;
            }
            if (machineCode.Trim() =="3FEBFBFF00000F07VNVC06G3CEBXVL")
            {
                return true;
            }
            return false;
        }

        /// <param name="userID">当前电脑号</param>
        /// <param name="userCode">注册号</param>
        public static bool UserValidCheck(string userID, string userCode)
        {
            // This test must come first. Many later entries call userID.Trim(), which would throw
            // NullReferenceException on null. An empty or null ID is rejected before any list
            // entry is tried. A code made only of spaces passes this test and reaches the list,
            // where the trimmed entries see an empty string.
            if (userID == null || userID == "")
            {
                return false;
            }
            // Entries are tried top to bottom, and the first equal string decides the result,
            // whether true or false. This exact code is decided here as false, wherever else it
            // appears in the list. Moving an entry earlier or later can therefore change whether a
            // machine is accepted.
            if (userID == "BFEBFBFF00000F65")
            {
                return false;
            }
            if (userID == "BFEBFBFF000006FD001F3C33C0E6")
            {
                return true;
            }
            if (userID == "3FEBFBFF20000F133HV4Y4N14C0010B44834")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006EC5PJ61VP30019E07B5928")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F65001921F5C5BC")
            {
                return true;
            }
            // One of only two entries that also compare userCode, the stored registration value.
            // The plain entry right after accepts the same userID with any userCode, so for this
            // ID the stored value does not change the outcome.
            if (userID == "BFEBFBFF00000F29WD-WMAD17985030" && userCode == "BFBBBBBF00FFFF200WWWMAD17985030")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F29WD-WMAD17985030")
            {
                return true;
            }
            if (userID == "0000005500000F133HSALQP0")
            {
                return true;
            }
            // This ID appears only in this pair. It is accepted only when the stored registration
            // value equals the listed string exactly. With any other value, including an empty
            // one, no later entry matches it and the method returns false at the end.
            if (userID == "BFEBFBFF00000F495JSA1XJK" && userCode == "BZXB1QBBF0dFFFF200WQWSSAD1F98UIOPMN")
            {
                return true;
            }
            if (userID == "3FEBFBFF20000F133HV4Y4N14C0010B44834")
            {
                return true;
            }
            // Entries returning false are mixed in among the true ones. Each stops the search at
            // once, so a later true entry for the same string is never reached.
            if (userID == "00000000BFEBF9FFS0BUJ10LB0990800C09F184E32")
            {
                return false;
            }
            if (userID == "BFEBFBFF00000F299LR27WE8000C6E36F6B5")
            {
                return true;
            }
            // Comparison is ordinal and case-sensitive. The lowercase letters in the middle of
            // codes like this one must match exactly, so the same code with "4A" in place of "4a"
            // would not match this entry.
            if (userID == "BFEBFBFF00000F494a3535564a373342202020202020202020202020")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F413ND0GWM6")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F413JVB1CW1")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F41D214EGDE")
            {
                return true;
            }
            if (userID == "WD-WCAAT9090968")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return true;
            }
            // Codes differ widely in length and form, and some are as short as twelve characters.
            // No structure is assumed; each entry is simply compared as a whole string.
            if (userID == "00E04DA9AF3A")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F6400E0B0E22FA2")
            {
                return true;
            }
            if (userID == "3FEBF9FF00000F130507J1FW101789")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F65")
            {
                return true;
            }
            if (userID == "178BFBFF00040F82")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2003018AF7069")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1NL02T69MLE17")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F295JVA8XZ1")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1CJ4941")
            {
                return true;
            }
            // This entry accepts the exact code "BFEBFBFF00000F49". Because the first match
            // returns, it decides that code before the false entry for the same string further
            // down.
            if (userID == "BFEBFBFF00000F49")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF26PS2D04H")
            {
                return true;
            }
            if (userID == "078BFBFF00040FC2NW9ZT6C3D3UL")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF26PS2D04H")
            {
                return true;
            }
            if (userID == "078BFBFF00040FC2NW9ZT6C3D3UL0016D31C2C7F")
            {
                return true;
            }
            if (userID == "AFEBFBFF000006F600030D5F601E")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2WD-WCAMD2107489001485D7D5A7")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2WD-WMAM9A788276001485D7F096")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC22020202057202D444D574D414139383732383637001485D7F096")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49WD-WCAM9N997936")
            {
                return false;
            }
            if (userID == "00000055000006A04d34305757325638202020202020202020202020000B6A8C5030")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F47")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006D8MPB3PAXGJK9MGM00166FA78E91")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49")
            {
                return false;
            }
            if (userID == "BFEBFBFF00000F490016EC1FEE95")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF26RA88LDC001BFC79E648")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF2001BFC79E648")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49WD-WCAM9L6434830015580F3161")
            {
                return true;
            }
            if (userID == "WD-WCAM9L643483")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F41Y27NXVHC")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F4132594e3756584348202020202020202020202020")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB1V200J5JG")
            {
                return false;
            }
            if (userID == "178BFBFF00060FB132563030354a474a202020202020202020202020")
            {
                return false;
            }
            if (userID == "BFEBFBFF000006FDK10AT762A18B001AA0FEA760")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB200F0FA00C420")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F4A0019DB77B846")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F414JV2JJCN")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F414JV2JJCN")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1NJ19T2612P030002A5BDF9D1")
            {
                return true;
            }
            if (userID == "3FEBF9FF00000F12L405L61G0014783BE836")
            {
                return true;
            }
            if (userID == "00000000A7E9F9BF16DU4674S00023F12FB83")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F334a3437563551573820202020202020202020202000147836B515")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F334a34375635515738202020202020202020202020000AEBA4EFA6")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F415JVDY9HS00012E1823C7")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F334a34375635515738202020202020202020202020")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF25PT0NC5L00F04C903AD9")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF200F04C903AD9")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006ECSB2D51E4JHUT1E0015C5791752")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB2003018ACF475")
            {
                return true;
            }
            if (userID == "A7E9FBBF00000695S03WJ10XB8316700115B9A09C8")
            {
                return true;
            }
            if (userID == "WD-WMAM9T184117")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1CSH305DAGU3LNB")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F2930534a30344a5830303138353737202020202020")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F2930534a30344a583030313835373720202020202000E04CC00333")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1CSH305DAGU3LNB00D059CBF443")
            {
                return true;
            }
            if (userID == "0387FBFF000006866FB1WTV4")
            {
                return true;
            }
            if (userID == "AFEBFBFF0001066100E0A01D728A")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F2000000000010")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F34")
            {
                return true;
            }
            if (userID == "WD-WMAM9L71646400E04CF09619")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F34000B2F02A81C")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49S00JJ10X484860")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006E8NWAXT69258DL")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD0019DBCBD303")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49324431323046453520202020202020202020202000E04C1721DC")
            {
                return true;
            }
            if (userID == "3FEBFBFF00000F135LA5Q4N1")
            {
                return true;
            }
            if (userID == "178BFBFF00040FB2000B2F2285D9")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F293JX524RA00E04C3CFBA7")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F47S0DWJ10L730257")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006ECSB2E41H7G6U3KE001B240848F9")
            {
                return true;
            }
            if (userID == "0383FBFF00000681WD-WMAJ943814720019E001FCFD")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F25236305750585853202020202020202020202020001D9206C03B")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF232564e31454b4748202020202020202020202020")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1WD-WM9120010041")
            {
                return true;
            }
            if (userID == "3FEBFBFF00000F1300E0E200EE1B")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49001731859CFF")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD702172BBC000GW7JN2CK001CBF9F6E8F")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD702172BBC000GW7JN2CK001A4B8E90B1")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F4100F04C842166")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F494JV3S49N00E04CA01810")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F494JV6AMPY00E04CA015CA")
            {
                return true;
            }
            if (userID == "0387F9FF0000068AB1EEEKRE")
            {
                return true;
            }
            if (userID == "A7E9F9BF00000695MPB2LAX2ENHRYM000D605EEE40")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2WD-WCAM9H2714570015F25D2D6A")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD001D92777589")
            {
                return true;
            }
            if (userID == "0383F9FF000006B1NN32T4717AKG")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2SB0242SGFGSDTH0016366E3E9A")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F295JV0KQ7P")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB19RA307CY001D60C0AF22")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006D8HK1514AQGVX5LE000FB0EF800D")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006E80015AF1CC267")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49WD-WCAM9R56080800E04D1F9F56")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2WD-WCAM9H271457")
            {
                return true;
            }
            if (userID == "A7E9F9BF00000695MPB2LAX2ENHRY")
            {
                return true;
            }
            if (userID == "A7E9F9BF00000695MPB2LAX2ENHRYM")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F20019211F70D5")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006E8MPBCL0XGJMM5AM")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF200E04D19917D")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F29S00JJ70XC84976")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F27Y2PBFQCE00E04C4D0EE1")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F273259425051464543202020202020202020202020")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F273259425051464543202020202020202020202020")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F29Y2CE5SBC0019663023C1")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006E8NWAWT682553F")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006EC")
            {
                return true;
            }
            if (userID == "0000005500000681D28BBQXE000AEB6334A4")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F65WD-WMAM9JN73059001558D9A576")
            {
                return true;
            }
            if (userID == "00000000AFE9FBFFNS1AT6228WKV00E04C4B042F")
            {
                return true;
            }
            if (userID == "BFEBF9FF00000F293KW1280R")
            {
                return false;
            }
            if (userID == "BFEBFBFF00000F43WD-WMAM9C4103280013D4E50A42")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F41303030303030303030303030303030303030303000142A323854")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F65L2480BKG00E02707268D")
            {
                return true;
            }
            if (userID == "0383F9FF000006B196GM0183T00D05933DF3E")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB200E0610C55FC")
            {
                return true;
            }
            if (userID == "0383FBFF000006812020202020202020202020205235304148304556000C6EA44F13")
            {
                return false;
            }
            if (userID == "A7E9F9BF00000695TU1DORDG000D605D0977")
            {
                return true;
            }
            // From here on, many entries compare userID.Trim(). A code with leading or trailing
            // whitespace can match these entries but not the plain ones. Inner spaces, like those
            // in this code, are kept by Trim and must match exactly.
            if (userID.Trim() == "0000005500000F134457572d414d5736373132323535 032 0 0 0 0008029694B6B")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F294457572d41433144383937303334 035 0 0 0 0000795A6F4C6")
            {
                return true;
            }
            if (userID.Trim() == "0387F9FF00000686WD-WCALA103889200E04C3BDAAA")
            {
                return false;
            }
            if (userID.Trim() == "AFE9F9BF000006D6S0CJJD0Q43039200112511AE32")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F297EF1PVX9")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FF23JT1M8MJ000FEAECAD41")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F60013A9A4B9BF")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F60018DEDB03CD")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F29Y2Q8BREE")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006ECMPBDRAXNHH6P4G")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006FD001CBF769996")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040FB26PT329FB00E04D1996CA")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F64S0DWJ2FL969102")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F294a35365854473752202020202020202020202020")
            {
                return true;
            }
            if (userID.Trim() == "3FEBF9FF00000F133HSEKVN9")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F6500E0B0E242CA")
            {
                return true;
            }
            if (userID.Trim() == "AFEBFBFF00010661WD-WXE607D46446")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006EC5LY51AAF001B2448A61D")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040F82NW9ZT713JNHH001A73263D4F")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F294JV2X6Z5")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040FB22020202057202D444D574E41364B363331363139")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040FB22020202057202D444D574E41364B363331363139")
            {
                return true;
            }
            if (userID.Trim() == "00000055DEDA06A0WD-WMAM9U96094400E04C8AB368")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F410013D3E43D87")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006E887JVF6VYS")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040FB2WD-WMANM6627611")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060FB1WD-WCANMD2240820004618AD03F")
            {
                return true;
            }
            // This entry compares without Trim. The same code with surrounding whitespace would
            // not match here and would go on through the rest of the list.
            if (userID == "178BFBFF00060FB10004618AD03F")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FC2WD-WXEZ057918540016362C8EFA")
            {
                return true;
            }
            if (userID.Trim() == "5JV5485R")
            {
                return true;
            }
            if (userID.Trim() == "AFEBFBFF00010661SB2241KGE06Y1E")
            {
                return true;
            }
            if (userID.Trim() == "3FEBF9FF00000F12")
            {
                return true;
            }
            if (userID.Trim() == "0383F9FF000006B4")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F2001E8CE7008D")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006D846834016T")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006FD001E8CE70090")
            {
                return true;
            }
            if (userID.Trim() == "AFEBFBFF00010661YJEYJ2Z248000E0610474D4")
            {
                return true;
            }
            if (userID.Trim() == "3FEBF9FF00000F243HR1AGB600105CB93D73")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F344457572d4143414c303137333938 039 0 0 0 0")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FF29RY2NA19000FEA575D6C")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006FDNZ04T772BL4T")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F41Y25R3NKC")
            {
                return false;
            }
            if (userID.Trim() == "0383F9FF000006B1113WV70030133AA1A7")
            {
                return false;
            }
            if (userID.Trim() == "078BFBFF00020FC25LR0WTP1")
            {
                return false;
            }
            if (userID.Trim() == "078BFBFF00020FC2000461A2C358")
            {
                return false;
            }
            if (userID.Trim() == "078BFBFF00020FC22004123031AB")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FC24457572d41435441363530313835 038 0 0 0 02004123031AE")
            {
                return false;
            }
            if (userID.Trim() == "BFEBFBFF00000F295JVRDDVY00138F6AE0E4")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FC25LY35BT9001A92BFAD56")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FC2001A92BFAD56")
            {
                return true;
            }
            // A worked case of the order and Trim rules. The exact code "BFEBFBFF00000F47" matches
            // an earlier untrimmed entry and returns true. The same code with a trailing space
            // fails that entry but equals this trimmed entry, so it returns false.
            if (userID.Trim() == "BFEBFBFF00000F47")
            {
                return false;
            }
            if (userID.Trim() == "BFEBFBFF00000F47001BFC2BA967")
            {
                return true;
            }
            if (userID.Trim() == "5JVB3S0600FF5C442360")
            {
                return true;
            }
            if (userID.Trim() == "5JVB3S060040051385FF")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006D8NSA1T632H6DS001731DF799D")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F26QZ0GRWP00E04CF312C7")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F26QZ0GRWP00E04CF312C7")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F200B0C000EEB6")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F293GC047ZW")
            {
                return false;
            }
            if (userID.Trim() == "BFEBFBFF00000F29PV6904ZFR4VT0N00142A73773A")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F293GC047ZW00142A73773A")
            {
                return true;
            }
            if (userID.Trim() == "A7E9F9BF00000695MPB2PAX2JYGJ6M")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060FB2001CF101DAC6")
            {
                return true;
            }
            if (userID.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH0011252F8B1D")
            {
                return true;
            }
            if (userID.Trim() == "AFE9F9BF000006D6SB0D42E4CVL2MH000E9B6E6EF9")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006FBWD-WXE208FM1115001F3B398FF9")
            {
                return true;
            }
            if (userID.Trim() == "4a3542565a4a434a202020202020202020202020")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006E8SB2241SGJLUZBB")
            {
                return false;
            }
            if (userID.Trim() == "0383F9FF000006B1B1DR0H9E00E04CEF53E7")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060FB22020202020202020202020205236414154563432001FC65AD449")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F41WD-WMAM9A919618000FEADFD5DA")
            {
                return true;
            }
            if (userID.Trim() == "3FEBFBFF00000F13WD-WCAATF635035")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FF2L30MW6AG0015F221004F")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FF24LS393V000F0CF867105")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F43324c4b324847474c2020202020202020202020200015F29EC4D5")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006D8MPA248Q2EM75VE")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006F2001A4D64D539")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F29WD-WCAHL6518704")
            {
                return false;
            }
            if (userID.Trim() == "BFEBFBFF000006FD0019214C8D69")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FC2L3DHCPTH")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FF25LR6CJYR001731EF97DF")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F335JX0Q17W000D61ED756E")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F335QE5R96L000D61ED756E")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBFF000006D8SB0442GJG1AUTH0013CE01E7FE")
            {
                return false;
            }
            if (userID.Trim() == "AFE9FBFF000006D8SB0442GJG1AUTH00C09FFAAE99")
            {
                return false;
            }
            if (userID.Trim() == "AFE9FBFF000006E8NZ01T6A25SF7001A9254BA3A")
            {
                return false;
            }
            if (userID.Trim() == "BFEBFBFF000006FB5QM0S75K001FC657C15B")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060FB2")
            {
                return true;
            }
            if (userID.Trim() == "3FEBFBFF00000F07VNVC06G3CEBXVL")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF000006FD4a35565643454a572020202020202020202020200019DBFC2E38")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8MPBDL0XKHSRZHM001302714E25")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8MPBDL0XKHSRZHM00164158A2FD")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8MPBDL0XKHSRZHM8000600FE800")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8WD-WXE108X4758500164158A2FD")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8WD-WXE108X47585001302714E25")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006E8WD-WXE108X475858000600FE800")
            {
                return true;
            }
            // Rejects this code, while the next entry, which differs only in its middle part, is
            // accepted. Near-identical codes are decided independently.
            if (userID.Trim() == "00000055D3540681WD-WCAJ92185533000B6A58269D")
            {
                return false;
            }
            if (userID.Trim() == "00000055D35406814457572d4143394a313235383335203320202020000B6A58269D")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060F820016D3FEE968")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00060F82")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006ECSB3D04EWGWY8WS001B383B4614")
            {
                return true;
            }
            if (userID.Trim() == "BFE9FBFF000006ECSB3D04EWGWY8WS001B77AE86E5")
            {
                return true;
            }
            if (userID.Trim() == "178BFBFF00040FB2001617AC745A")
            {
                return true;
            }
            if (userID.Trim() == "AFE9FBBF000006D63KW4YE6E00C09F71A423")
            {
                return true;
            }
            if (userID.Trim() == "00000000AFE9FBFFSB0104SFG752UE00023F04C87C")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FF25PS0Z3W9000FEA545F2E")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00040FF2000FEA545F2E")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F29WD-WCAD1980743500030FF7B6EE")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F295LAB93GH000D87EE2E14")
            {
                return true;
            }
            if (userID.Trim() == "AFEBFBFF000006F600030D602BAA")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F4700167669B442")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F49PF2200S2DXN4ZY00F0F3009997")
            {
                return true;
            }
            if (userID.Trim() == "BFEBFBFF00000F414JV3DXZ400142A0666D1")
            {
                return true;
            }
            if (userID.Trim() == "0383F9FF000006B13HS9H7GV00E04C39C861")
            {
                return true;
            }
            if (userID.Trim() == "0383FBFF000006A05JVD6QGT00508D617ABC")
            {
                return true;
            }
            if (userID.Trim() == "078BFBFF00020FF2PFD815S6UVR5DM001478811A1C")
            {
                return true;
            }
            if (userID.Trim() == "0387F9FF00000686WD-WMA6W1798131004005439369")
            {
                return true;
            }


            // The comparisons return to plain equality without Trim. From here on, a code must
            // match exactly, including any surrounding whitespace.
            if (userID == "178BFBFF00060FB16RA455LK001E8C54C3DF")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB1001E8C54C3DF")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F499LS32P7L001A9273733C")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FDS18NJD0Q40407400030D8CDCAE")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F293JT3KRX6000EA69672A9")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F295JVBSS3W00115B09935B")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F295JX4WFPR00115B4AA8D2")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006EC38303330303242423230303042574d4a48444356001F3C2D599E")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F293259434653334553202020202020202020202020000D61939909")
            {
                return true;
            }
            // Inner spaces and punctuation are part of the code and must appear exactly as written
            // for a match.
            if (userID == "BFEBFBFF000006FDW -DXW5E80XJ5019001F3C746D27")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF2WD-WMAM9FE7387500188B734CDE")
            {
                return true;
            }
            if (userID == "00E060B611AC")
            {
                return true;
            }
            if (userID == "AFEBFBFF0001066100E04D4CE1F5")
            {
                return true;
            }
            if (userID == "AFEBFBFF0001066100E04D4CE36C")
            {
                return true;
            }
            if (userID == "178BFBFF00040F820017A4CFA4AE")
            {
                return true;
            }
            if (userID == "AFEBFBFF00010661SB2241KGEWHD9E001A6BD4ABFD")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F65001A4D287538")
            {
                return true;
            }
            if (userID == "AFEBFBFF00010661001A6BD4ABFD")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2483331563456334820202020202020202020202000016CDD5DE5")
            {
                return true;
            }
            // Rejects a code that GetPriceUrl maps to a site and that IsPriceUpdateUser accepts.
            // IsValidUser therefore returns false for this machine even though the price checks
            // pass, because those methods use separate lists.
            if (userID == "BFEBFBFF00000F41Y2BA4BZC0013D4E69D83")
            {
                return false;
            }
            if (userID == "3FEBFBFF20000F244a34305354344242202020202020202020202020000AEB26B65A")
            {
                return false;
            }
            if (userID == "BFEBFBFF00000F4130534132314a5930343332363132202020202020000AEB162743")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F4130534132314a5930343332363132202020202020001D0F198D2F")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F4700016C0BAC6C")
            {
                return true;
            }
            // Entries returning false end the search at once; they give the same result as the
            // default, but earlier. Reordering them past a true entry for the same string would
            // change the outcome.
            if (userID == "3FEBF9FF00000F24S042J10L687015000802649BF6")
            {
                return false;
            }
            if (userID == "BFEBFBFF000006F6Z639T1EDT0015587DC86F")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB100E04D73D58D")
            {
                return true;
            }
            if (userID == "AFEBFBFF00010661003018A30691")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F333JVCAFDN000D87E9CE5C")
            {
                return false;
            }
            if (userID == "178BFBFF00060FB100B0C00030B8")
            {
                return true;
            }
            if (userID == "0383F9FF000006865FB8LF3200E04CCC8232")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F41Y48WLSCE000A48150362")
            {
                return true;
            }
            // A short code: only the exact string is accepted. Longer codes that start with these
            // characters have their own entries and do not match this one.
            if (userID == "BFEBFBFF000006FD")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F415JVTM44700138F6DB2D8")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC200E0A0084784")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F41L3DK3RKH0013D3388460")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2S0DNJ1FYC015580016174CF8BB")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006E8S082J15LC00144001636BB37F6")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006EC5LZ4KRQ1001BFCE958C7")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49S0DWJ2FL849427001558743072")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006D8HKA240AJGXPATF000FB0F0A822")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F34WD-WMAJ5182864900115B882479")
            {
                return true;
            }
            if (userID == "3FEBFBFF00000F127EJ1BL27000D87144315")
            {
                return true;
            }
            if (userID == "078BFBFF00020FC2000AEB556C0C")
            {
                return true;
            }
            if (userID == "0FEBFBFF00000F283030303030303030303030303030303030303130000C29A75988")
            {
                return true;
            }
            if (userID == "0000005500000681WD-WCAM93430254000B6AAE3B8E")
            {
                return true;
            }
            if (userID == "AFEBFBFF00010661NW9ZT6A2U8MC001558CA1907")
            {
                return true;
            }
            if (userID == "A7E9F9BF00000695NN61T3C13VR200184D76ED68")
            {
                return true;
            }
            if (userID == "0000000000000F29MRG213K2GPU6PD00080D93C608")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F295JX5P5R2000CF1D5C3F7")
            {
                return true;
            }
            if (userID == "A7E9F9BF0000069595751813T080046AB2276")
            {
                return false;
            }
            if (userID == "BFEBFBFF5A070F29WD-WMA8C280087700E04C003489")
            {
                return true;
            }
            if (userID == "3JT16XRS5ADB6A421099")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FDPVG904ZFUL6AWV001D7DC2B66B")
            {
                return true;
            }
            if (userID == "178BFBFF00040FB200E04203293D")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF2WD-WCAM9S95953700E0A01A0DED")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB16PS26BQE00192170D1DC")
            {
                return true;
            }
            if (userID == "078BFBFF00020FF25LR4GW9500508DC13B7A")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD001B775D008B")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD801032BB2000BWJCL1C0001A73E2581B")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F415JVDY9HS00012E1823C7")
            {
                return true;
            }

            if (userID == "178BFBFF00060F814c35355a4e34384b202020202020202020202020001A7395BF9E")
            {
                return true;
            }
            if (userID == "178BFBFF00060F814c35355a4e34384b2020202020202020202020200016D3AC8807")
            {
                return true;
            }
            if (userID == "0383FBFF0000068100508D6D82E2")
            {
                return true;
            }
            if (userID == "AFE9F9BF000006D685AK4091S001125AE67DB")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F2202020202020465038443554585353554134584200E04C4C4D8E")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F22020202020204650384435545853535541345842000CE5477B35")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD001E8C68A4E2")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD001BB9EE9B14")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F25JV6N8W00019210A97FF")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F2001D7D2DB899")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD0013A9C29544")
            {
                return true;
            }
            if (userID == "178BFBFF00040FB25QZ2V73Q00F0CF88BC64")
            {
                return true;
            }
            if (userID == "178BFBFF00040FB200F0CF88BC64")
            {
                return true;
            }
            if (userID == "3FEBFBFF00000F13WD-WCALK144354600E04C002369")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006E85PK1K9XK001731AEF044")
            {
                return true;
            }
            if (userID == "AFE9FBFF000006D8HKA214AJCJ4GZE001731D536DC")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F2001AA0387961")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F335JXG9TS3001185F19215")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F29WD-WCAM9R32153400E00E77263F")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F49WD-WCAM9K2640040017311EB4A4")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006ECWD-WXE108N79121001EEC15941A")
            {
                return true;
            }
            if (userID == "BFE9FBFF000006ECWD-WXE108N79121")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F27Y30KYSEE000AEBA69183")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F2733594b30535945452020202020202020202020200013465EC95C")
            {
                return true;
            }
            if (userID == "A7E9FBBF00000695NN5QT4715MU9000D5E34190E")
            {
                return true;
            }
            if (userID == "BFEBFBFF00000F294JV10CZZ00E04CD571ED")
            {
                return true;
            }
            if (userID == "0383F9FF000006B15FBBG4ZE0019E02EFBCC")
            {
                return true;
            }
            if (userID == "0383F9FF000006B15FBBG4ZE001D0F158C35")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB2001D928BDEDD")
            {
                return true;
            }
            if (userID == "0383F9FF0000066200195BE95020")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB1PFD212S2U6A9WD003018A06E97")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD00E0B0F1FF44")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD00E0B0E8294C")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F22020202057202d44435750413039363439343032001BFCC5C5AF")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006F2WD-WCAP90464920001BFCC5C5AF")
            {
                return true;
            }
            if (userID == "3FEBF9FF00000F133JV44JGK000AEB9AFFB7")
            {
                return true;
            }
            if (userID == "BFEBF9FF00000F294JV33H8C00E04CB01638")
            {
                return true;
            }
            if (userID == "178BFBFF00060FB2WD-WMAP9A361170001D7D54F8C1")
            {
                return true;
            }
            if (userID == "078BFBFF00040FF200E0A012C530")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FDY32JVPXE00E04CFA0AA0")
            {
                return true;
            }
            if (userID == "AFEBFBFF00010661001C2507B6A3")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FDSB3DA1EWJ38WBE001A80419C50")
            {
                return true;
            }
            if (userID == "BFEBFBFF000006FD00E04D75FC83")
            {
                return true;
            }

            // The operands are reversed, but string == compares values either way, so these
            // entries behave exactly like the others.
            if ("BFEBFBFF00000F29Y2F7H4GE000D61930C8F" == userID)
            {
                return true;
            }
            if ("BFEBFBFF00000F294a3535563648395120202020202020202020202000E04CA2DCA5" == userID)
            {
                return true;
            }

            // No entry matched, so the machine is not a valid user, whatever registration value is
            // stored.
            return false;
        }


    }
}
