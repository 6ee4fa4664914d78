/*
 * Checks the static Localizer across its six cultures: that each listed key has real text in every
 * table, that culture codes of any casing, padding or region settle on one of those cultures or on
 * Auto, and that TranslateFormat fills every placeholder. Each test changes the process-wide
 * requested culture through SetRequestedCulture and reads it back through ActiveCulture and
 * Translate. The tests therefore rely on running one at a time, and each puts Auto back in a
 * finally block.
 */
using System.Collections.Generic;
using Xunit;

namespace AdapterDiagnostics.Tests
{
    public class LocalizerTests
    {
        static readonly string[] Cultures =
        {
            Localizer.ChineseCulture, Localizer.EnglishCulture, Localizer.JapaneseCulture,
            Localizer.GermanCulture, Localizer.FrenchCulture, Localizer.SpanishCulture
        };

        // Keys that take one argument; Main_ImportDone and Msg_UnhandledException take two.
        static readonly string[] OneArg = ("About_HasUpdate About_UpToDate About_Version Act_KeyLine Err_Unknown Lic_MsgLicensed "
            + "Lic_MsgTrial Lic_PillTrial Main_AdapterCount Main_BoundTo Main_DeleteConfirm Main_ExportDone Main_StatusApplied "
            + "Main_StatusFailed Rollback_Body Rollback_Countdown").Split(' ');

        // Keys the windows and the licence code pass to Translate without arguments.
        static readonly string[] Plain = ("About_CheckFail About_Checking Act_Activate Act_Deactivate Act_DeactivateConfirm "
            + "Act_Fail Act_Hint Act_InactiveDetail Act_MachineCopied Act_Ok Act_Reactivate Act_ReleaseFail Act_Released "
            + "Act_ResendTitle Act_StatusActive Act_StatusInactive Err_AccessDenied Err_AdapterGone Err_HelperMissing "
            + "Err_InvalidGateway Err_InvalidMask Err_IpNotEnabled Err_NotApplied Err_NotConfigurable Err_Timeout "
            + "Lic_ActivatePrompt Lic_PillActive Lic_PillEnded Lic_PillUnverified Lic_StatusChanged Lic_TrialEndedTitle "
            + "Main_BadgeStatic Main_Copied Main_Export Main_ExportFail Main_Import Main_ImportFail Main_KindVirtual "
            + "Main_KindWired Main_KindWireless Main_Language Main_ModeDhcp Main_ModeStatic Main_NoAdapter "
            + "Main_StatusApplying Main_StatusCanceled Main_StatusCurrent Main_StatusLoading Main_StatusReady "
            + "Main_StatusRolledBack Main_VerifyBoth Main_VerifyDns Main_VerifyGateway Main_VerifyOk Profile_AddressHint "
            + "Profile_Bind Profile_DnsHint Profile_Edit Profile_ErrDns Profile_ErrGateway Profile_ErrGatewaySubnet "
            + "Profile_ErrIp Profile_ErrMask Profile_ErrName Profile_GatewayHint Profile_NameHint Profile_New Set_LangAuto "
            + "Set_LicenseManage Lic_MsgTrialEnded Lic_MsgExpired Lic_MsgKeyRequired Lic_MsgEmailInvalid Lic_MsgNoKey "
            + "Lic_MsgUnreachable Lic_MsgRefused Lic_MsgActivated Lic_MsgVerified Lic_MsgReleased Lic_MsgEmailSent").Split(' ');

        [Fact]
        public void EveryLanguageTranslatesEveryKey()
        {
            // The requested culture is static state shared with every other test, so the finally
            // block restores Auto even when an assertion throws midway.
            try
            {
                var ready = new HashSet<string>();
                foreach (string culture in Cultures)
                {
                    Localizer.SetRequestedCulture(culture);
                    Assert.Equal(culture, Localizer.ActiveCulture());
                    // One text per culture goes into the set; if two cultures read the same table
                    // their texts would collide and the count checked after the loop would fall
                    // below six.
                    ready.Add(Localizer.Translate("Main_StatusReady"));
                    foreach (string key in Plain)
                    {
                        string text = Localizer.Translate(key);
                        // A plain key must come back as non-blank text that differs from the key
                        // itself and holds no opening brace, since a brace would mean a
                        // placeholder nothing fills.
                        Assert.False(string.IsNullOrWhiteSpace(text), culture + " " + key);
                        Assert.NotEqual(key, text);
                        Assert.DoesNotContain("{", text);
                    }
                    // Keys expecting an argument still carry their placeholder here, so only the
                    // difference from the key is checked; the filled form is tested in
                    // TranslateFormatFillsEveryPlaceholder.
                    foreach (string key in OneArg)
                        Assert.NotEqual(key, Localizer.Translate(key));
                }
                // Each culture reads its own table.
                Assert.Equal(Cultures.Length, ready.Count);
            }
            finally
            {
                Localizer.SetRequestedCulture(Localizer.AutoCulture);
            }
        }

        [Fact]
        public void CodesNormalizeAndSwitchTheTable()
        {
            try
            {
                // Padded upper-case AUTO, an unknown code, null and empty must all normalize to
                // Auto, and requesting any of them leaves the active culture at GetDefaultCulture.
                foreach (string code in new[] { " AUTO ", "xx", null, "" })
                {
                    Assert.Equal(Localizer.AutoCulture, Localizer.NormalizeCulture(code));
                    Localizer.SetRequestedCulture(code);
                    Assert.Equal(Localizer.AutoCulture, Localizer.RequestedCulture());
                    Assert.Equal(Localizer.GetDefaultCulture(), Localizer.ActiveCulture());
                }
                // Auto must read the same table as naming the default culture outright, so both
                // give the same Main_StatusReady text.
                string auto = Localizer.Translate("Main_StatusReady");
                Localizer.SetRequestedCulture(Localizer.GetDefaultCulture());
                Assert.Equal(auto, Localizer.Translate("Main_StatusReady"));

                // Each row pairs a raw code with the culture it must normalize to: region
                // suffixes, mixed case and surrounding spaces are dropped, so de-AT gives the
                // German culture and " ja " the Japanese one.
                var cases = new[,]
                {
                    { "de-AT", Localizer.GermanCulture }, { "ZH-tw", Localizer.ChineseCulture }, { " ja ", Localizer.JapaneseCulture },
                    { "fr-CA", Localizer.FrenchCulture }, { "es-MX", Localizer.SpanishCulture }, { "en-GB", Localizer.EnglishCulture }
                };
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    // The expected text is read with the plain culture first, then the raw code is
                    // requested and must land on the same culture and the same text.
                    Localizer.SetRequestedCulture(cases[i, 1]);
                    string expected = Localizer.Translate("Main_StatusReady");
                    Assert.Equal(cases[i, 1], Localizer.NormalizeCulture(cases[i, 0]));
                    Localizer.SetRequestedCulture(cases[i, 0]);
                    Assert.Equal(cases[i, 1], Localizer.ActiveCulture());
                    Assert.Equal(expected, Localizer.Translate("Main_StatusReady"));
                }
            }
            finally
            {
                Localizer.SetRequestedCulture(Localizer.AutoCulture);
            }
        }

        [Fact]
        public void TranslateFormatFillsEveryPlaceholder()
        {
            try
            {
                foreach (string culture in Cultures)
                {
                    Localizer.SetRequestedCulture(culture);
                    foreach (string key in new[] { "Main_ImportDone", "Msg_UnhandledException" })
                    {
                        // Two distinct numbers show that both placeholders of each two-argument
                        // key were filled; a leftover brace of either kind fails the case.
                        string text = Localizer.TranslateFormat(key, 31, 47);
                        Assert.Contains("31", text);
                        Assert.Contains("47", text);
                        Assert.DoesNotContain("{", text);
                        Assert.DoesNotContain("}", text);
                    }
                    foreach (string key in OneArg)
                    {
                        string text = Localizer.TranslateFormat(key, 47);
                        Assert.True(text.Contains("47") && !text.Contains("{") && !text.Contains("}"), culture + " " + key);
                    }
                }
            }
            finally
            {
                Localizer.SetRequestedCulture(Localizer.AutoCulture);
            }
        }
    }
}
