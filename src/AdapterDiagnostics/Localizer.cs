/*
 * Keeps display texts in six parallel dictionaries, one per language, and returns the text for a
 * key in the currently active language. The static constructor builds CultureTable, detects a
 * default from the UI culture through DetectSystemCulture and MapToSupportedCulture, loads all
 * texts through RegisterEntries and AddEntry, and only then makes that default active.
 * SetRequestedCulture passes a caller's choice through NormalizeCulture and either follows the
 * detected default or activates the mapped value. GetActiveTable turns the active value into a
 * dictionary for Translate and TranslateFormat. All state is static and process-wide, and the
 * dictionaries are written only during type initialization.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Strings;

namespace AdapterDiagnostics {
    /// <summary>
    /// Because the class is static, the language choice is shared by the whole process: a
    /// SetRequestedCulture call from any caller changes what every later Translate call returns.
    /// </summary>
    public static class Localizer {
        public const string AutoCulture = "auto";
        public const string ChineseCulture = "zh-CN";
        public const string EnglishCulture = "en-US";
        public const string JapaneseCulture = "ja-JP";
        public const string GermanCulture = "de-DE";
        public const string FrenchCulture = "fr-FR";
        public const string SpanishCulture = "es-ES";
        /// <summary>
        /// Seven rows of two strings each, read only by GetNativeName, which matches element 0
        /// against a culture code case-insensitively and returns element 1. The rows cover
        /// StringTable.Y() plus the six values MapToSupportedCulture can return, so every value
        /// that ActiveCulture, RequestedCulture or GetDefaultCulture hands out has a row.
        /// </summary>
        public static readonly string[][] CultureTable;
        /// <summary>
        /// The six dictionaries use ordinal comparison, so keys are case-sensitive and
        /// culture-independent: "Title" and "title" would be separate keys. AddEntry writes one
        /// value into each dictionary for every key, which keeps the key sets of all six identical.
        /// </summary>
        private static readonly Dictionary<string, string> chineseTexts;
        private static readonly Dictionary<string, string> englishTexts;
        private static readonly Dictionary<string, string> japaneseTexts;
        private static readonly Dictionary<string, string> germanTexts;
        private static readonly Dictionary<string, string> frenchTexts;
        private static readonly Dictionary<string, string> spanishTexts;
        /// <summary>
        /// Holds the caller's last choice after NormalizeCulture. It is either the StringTable.Y()
        /// value, meaning follow the detected default, or one of the values MapToSupportedCulture
        /// returns.
        /// </summary>
        private static string requestedCulture;
        /// <summary>
        /// Holds the culture that lookups actually use. It only ever contains a value
        /// MapToSupportedCulture can return, including its StringTable.aA() fallback, because it is
        /// assigned only from that fallback, from defaultCulture, or from a requestedCulture other
        /// than StringTable.Y().
        /// </summary>
        private static string activeCulture;
        /// <summary>
        /// Computed once in the static constructor from the UI culture at that moment. Later
        /// changes to CultureInfo.CurrentUICulture do not update it.
        /// </summary>
        private static readonly string defaultCulture;

        /// <summary>
        /// Runs once, before the first use of any member. If any step throws, for instance one of
        /// the StringTable calls, the runtime reports TypeInitializationException on that use and
        /// on every later use of Localizer.
        /// </summary>
        static Localizer() {
            CultureTable = new[] {
                new[] { StringTable.Y(), StringTable.y() },
                new[] { StringTable.Z(), StringTable.z() },
                new[] { StringTable.aA(), StringTable.aa() },
                new[] { StringTable.aB(), StringTable.ab() },
                new[] { StringTable.aC(), StringTable.ac() },
                new[] { StringTable.aD(), StringTable.ad() },
                new[] { StringTable.aE(), StringTable.ae() }
            };
            // The dictionaries must exist before RegisterEntries runs. Until they are assigned
            // these static fields are null, and AddEntry would throw NullReferenceException.
            chineseTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            englishTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            japaneseTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            germanTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            frenchTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            spanishTexts = new Dictionary<string, string>(StringComparer.Ordinal);
            // Starts in follow-the-default mode, so RequestedCulture returns the StringTable.Y()
            // value until SetRequestedCulture is called.
            requestedCulture = StringTable.Y();
            // Holds a placeholder while initialization runs; it is overwritten with defaultCulture
            // once the texts are loaded.
            activeCulture = StringTable.aA();
            // Detection reads only CultureInfo.CurrentUICulture, so it does not depend on the
            // dictionaries or on activeCulture having their final values.
            defaultCulture = DetectSystemCulture();
            // Fills all six dictionaries. Nothing before this line reads them.
            RegisterEntries();
            // Last step: the detected default becomes active, so the very first Translate call
            // already uses it. For example, if the lowercased UI culture name starts with the
            // StringTable.aG() prefix, defaultCulture is StringTable.aC() and GetActiveTable
            // returns germanTexts.
            activeCulture = GetDefaultCulture();
        }

        /// <summary>
        /// Returns the resolved culture in use. Unlike RequestedCulture, this is always one of the
        /// values MapToSupportedCulture can return.
        /// </summary>
        public static string ActiveCulture() {
            return activeCulture;
        }

        /// <summary>
        /// Can return the StringTable.Y() value, meaning no explicit choice was made; ActiveCulture
        /// shows what that choice resolved to.
        /// </summary>
        public static string RequestedCulture() {
            return requestedCulture;
        }

        /// <summary>
        /// Uses the same case-insensitive test against StringTable.Z() as GetActiveTable, so it is
        /// true exactly when lookups go to chineseTexts.
        /// </summary>
        public static bool IsChinese() {
            return string.Equals(activeCulture, StringTable.Z(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Scans the seven CultureTable rows in order, and the first row whose element 0 matches
        /// wins. The input is not trimmed, so a padded code such as " x" does not match a row for
        /// "x".
        /// </summary>
        public static string GetNativeName(string cultureCode) {
            foreach (string[] entry in CultureTable) {
                // With OrdinalIgnoreCase, string.Equals treats null as equal only to null, so a
                // null code never matches a row whose element 0 is non-null.
                if (string.Equals(entry[0], cultureCode, StringComparison.OrdinalIgnoreCase)) {
                    return entry[1];
                }
            }

            // Unmatched input, null included, is returned as given rather than raising an error.
            return cultureCode;
        }

        /// <summary>
        /// Maps the current UI culture name onto one of the supported values. An empty name, which
        /// the invariant culture has, or any exception thrown while reading or mapping the name
        /// leaves the StringTable.aA() result.
        /// </summary>
        private static string DetectSystemCulture() {
            try {
                string cultureName = CultureInfo.CurrentUICulture.Name;
                // This guard keeps null away from MapToSupportedCulture, where ToLowerInvariant
                // would throw.
                if (!string.IsNullOrEmpty(cultureName)) {
                    return MapToSupportedCulture(cultureName);
                }
            } catch {
                // 保留默认语言配置。
            }

            // This is the same value MapToSupportedCulture uses as its own catch-all, so a failed
            // detection and an unrecognised culture end in the same state.
            return StringTable.aA();
        }

        /// <summary>
        /// Returns the value fixed at type initialization. SetRequestedCulture falls back to it
        /// whenever the request normalizes to StringTable.Y().
        /// </summary>
        public static string GetDefaultCulture() {
            return defaultCulture;
        }

        /// <summary>
        /// Stores the normalized request, then resolves the active culture from it. Trace: null or
        /// "   " normalizes to StringTable.Y(), so activeCulture becomes GetDefaultCulture(). A
        /// code that passes IsSupportedCulture is stored as its mapped value and activated
        /// directly. An unrecognised code also normalizes to StringTable.Y(), so it quietly reverts
        /// to the default instead of failing.
        /// </summary>
        public static void SetRequestedCulture(string cultureCode) {
            requestedCulture = NormalizeCulture(cultureCode);
            // The == is an exact, case-sensitive comparison. It works because NormalizeCulture
            // returns StringTable.Y() itself, never the caller's own casing of it.
            activeCulture = requestedCulture == StringTable.Y() ? GetDefaultCulture() : requestedCulture;
        }

        /// <summary>
        /// Lowercases with invariant rules and tests five prefixes in a fixed order; the first
        /// match decides, and any other name gets StringTable.aA(). The single-argument StartsWith
        /// compares using the current culture's rules, not ordinal ones. The name must be non-null,
        /// or ToLowerInvariant throws.
        /// </summary>
        private static string MapToSupportedCulture(string cultureName) {
            string lower = cultureName.ToLowerInvariant();
            // Each prefix pairs with one return value, and GetActiveTable pairs each value with a
            // dictionary: aF() leads to Z() and chineseTexts, af() to aB() and japaneseTexts, aG()
            // to aC() and germanTexts, ag() to aD() and frenchTexts, and aH() to aE() and
            // spanishTexts.
            if (lower.StartsWith(StringTable.aF())) {
                return StringTable.Z();
            }

            if (lower.StartsWith(StringTable.af())) {
                return StringTable.aB();
            }

            if (lower.StartsWith(StringTable.aG())) {
                return StringTable.aC();
            }

            if (lower.StartsWith(StringTable.ag())) {
                return StringTable.aD();
            }

            if (lower.StartsWith(StringTable.aH())) {
                return StringTable.aE();
            }

            // Reached for any other name. GetActiveTable then uses englishTexts unless this value
            // equals one of the five values it tests.
            return StringTable.aA();
        }

        /// <summary>
        /// Turns free-form input into a stored request value. Null, empty or whitespace-only input,
        /// the StringTable.Y() value in any letter case, and any code that IsSupportedCulture
        /// rejects all yield StringTable.Y(). A code it accepts yields MapToSupportedCulture's
        /// canonical value, so surrounding spaces and letter case in the input make no difference.
        /// </summary>
        public static string NormalizeCulture(string cultureCode) {
            if (string.IsNullOrWhiteSpace(cultureCode)) {
                return StringTable.Y();
            }

            // Trimming before both comparisons lets padded input match. GetNativeName does no such
            // trimming.
            string trimmed = cultureCode.Trim();
            // Returning StringTable.Y() itself rather than the trimmed input gives callers one
            // exact spelling to compare with ==.
            if (string.Equals(trimmed, StringTable.Y(), StringComparison.OrdinalIgnoreCase)) {
                return StringTable.Y();
            }

            // On its own, MapToSupportedCulture would turn an unknown code into StringTable.aA().
            // The IsSupportedCulture check instead sends unknown codes to StringTable.Y(), so they
            // follow the detected default.
            string mapped = MapToSupportedCulture(trimmed);
            // IsSupportedCulture also accepts the StringTable.ah() prefix, which
            // MapToSupportedCulture does not test. A code that starts with that prefix and none of
            // the other five is therefore stored as StringTable.aA().
            if (mapped != null && IsSupportedCulture(trimmed)) {
                return mapped;
            }

            // Unrecognised input ends here, so SetRequestedCulture treats it the same as an
            // explicit request for the default.
            return StringTable.Y();
        }

        /// <summary>
        /// Applies the same lowercase-then-StartsWith test as MapToSupportedCulture, over six
        /// prefixes. The two prefix lists have to be changed together. Otherwise NormalizeCulture
        /// starts accepting codes that map to the fallback, or rejecting codes that would map to a
        /// language.
        /// </summary>
        private static bool IsSupportedCulture(string cultureName) {
            string lower = cultureName.ToLowerInvariant();
            return lower.StartsWith(StringTable.aF()) || lower.StartsWith(StringTable.af()) ||
                   lower.StartsWith(StringTable.aG()) || lower.StartsWith(StringTable.ag()) ||
                   lower.StartsWith(StringTable.aH()) || lower.StartsWith(StringTable.ah());
        }

        /// <summary>
        /// Tries the active dictionary first, then englishTexts, then chineseTexts, and finally
        /// returns the key itself, so a missing key shows up as its own text instead of throwing. A
        /// null or empty key gives string.Empty and never reaches TryGetValue, which throws
        /// ArgumentNullException for a null key.
        /// </summary>
        public static string Translate(string key) {
            if (string.IsNullOrEmpty(key)) {
                return string.Empty;
            }

            string text;
            // TryGetValue succeeds for any stored key even when the stored value is empty, so an
            // empty text is returned as it is rather than falling through to the next dictionary.
            if (GetActiveTable().TryGetValue(key, out text)) {
                return text;
            }

            // Only reached when the active dictionary lacks the key; English is tried before
            // Chinese.
            if (englishTexts.TryGetValue(key, out text)) {
                return text;
            }

            if (chineseTexts.TryGetValue(key, out text)) {
                return text;
            }

            // Example: Translate("NoSuchKey") returns "NoSuchKey".
            return key;
        }

        /// <summary>
        /// Translates the key first, then formats only when arguments are supplied. Without
        /// arguments the text comes back untouched, so escaped braces stay doubled: "{{0}}" is
        /// returned as "{{0}}" here, but as "{0}" once any argument is passed.
        /// </summary>
        public static string TranslateFormat(string key, params object[] args) {
            string text = Translate(key);
            // TranslateFormat(key, null) binds null to the array itself and returns here.
            // TranslateFormat(key, (object)null) instead passes one null argument, and the text is
            // formatted.
            if (args == null || args.Length == 0) {
                return text;
            }

            try {
                // Numbers and dates are formatted with the thread's CurrentCulture, not with
                // activeCulture, so a decimal can carry one culture's separator inside another
                // language's sentence.
                return string.Format(CultureInfo.CurrentCulture, text, args);
            } catch {
                // string.Format throws FormatException when a placeholder has no matching
                // argument, for example "{0} of {1}" with the single argument 3. In that case the
                // unformatted "{0} of {1}" is returned instead of the exception.
                return text;
            }
        }

        /// <summary>
        /// Picks a dictionary by comparing activeCulture case-insensitively with five values. A
        /// value that matches none of them gets englishTexts, and that includes
        /// MapToSupportedCulture's StringTable.aA() fallback as long as it differs from all five.
        /// </summary>
        private static Dictionary<string, string> GetActiveTable() {
            if (string.Equals(activeCulture, StringTable.Z(), StringComparison.OrdinalIgnoreCase)) {
                return chineseTexts;
            }

            if (string.Equals(activeCulture, StringTable.aB(), StringComparison.OrdinalIgnoreCase)) {
                return japaneseTexts;
            }

            if (string.Equals(activeCulture, StringTable.aC(), StringComparison.OrdinalIgnoreCase)) {
                return germanTexts;
            }

            if (string.Equals(activeCulture, StringTable.aD(), StringComparison.OrdinalIgnoreCase)) {
                return frenchTexts;
            }

            if (string.Equals(activeCulture, StringTable.aE(), StringComparison.OrdinalIgnoreCase)) {
                return spanishTexts;
            }

            // englishTexts is also the first fallback in Translate.
            return englishTexts;
        }

        /// <summary>
        /// Writes one key into all six dictionaries through the indexer, so a key registered twice
        /// keeps the later texts instead of throwing as Add would. Arguments must follow the
        /// parameter order: key, then the chineseTexts, englishTexts, japaneseTexts, germanTexts,
        /// frenchTexts and spanishTexts values. A swapped argument still compiles and files the
        /// text under the wrong language.
        /// </summary>
        private static void AddEntry(string key, string chinese, string english, string japanese, string german, string french, string spanish) {
            chineseTexts[key] = chinese;
            englishTexts[key] = english;
            japaneseTexts[key] = japanese;
            germanTexts[key] = german;
            frenchTexts[key] = french;
            spanishTexts[key] = spanish;
        }

        /// <summary>
        /// Runs once, from the static constructor, making 174 AddEntry calls in sequence, so for a
        /// repeated key the later call wins. Several calls pass the same StringTable value in more
        /// than one position. Editing such a value changes every key and language that shares it.
        /// </summary>
        private static void RegisterEntries() {
            AddEntry(StringTable.aI(), StringTable.ai(), StringTable.aJ(), StringTable.aj(), StringTable.aK(), StringTable.ak(), StringTable.aL());
            // The same StringTable.aM() value is stored in chineseTexts and japaneseTexts.
            AddEntry(StringTable.al(), StringTable.aM(), StringTable.am(), StringTable.aM(), StringTable.aN(), StringTable.an(), StringTable.aO());
            AddEntry(StringTable.ao(), StringTable.aP(), StringTable.ap(), StringTable.aQ(), StringTable.aq(), StringTable.aR(), StringTable.ar());
            AddEntry(StringTable.aS(), StringTable.@as(), StringTable.aT(), StringTable.at(), StringTable.aU(), StringTable.au(), StringTable.aV());
            AddEntry(StringTable.av(), StringTable.aW(), StringTable.aw(), StringTable.aX(), StringTable.ax(), StringTable.aY(), StringTable.ay());
            AddEntry(StringTable.aZ(), StringTable.az(), StringTable.BA(), StringTable.Ba(), StringTable.BB(), StringTable.Bb(), StringTable.BC());
            AddEntry(StringTable.Bc(), StringTable.BD(), StringTable.Bd(), StringTable.BE(), StringTable.Be(), StringTable.BF(), StringTable.Bf());
            AddEntry(StringTable.BG(), StringTable.Bg(), StringTable.BH(), StringTable.Bh(), StringTable.BI(), StringTable.Bi(), StringTable.BJ());
            AddEntry(StringTable.Bj(), StringTable.BK(), StringTable.Bk(), StringTable.BL(), StringTable.Bl(), StringTable.BM(), StringTable.Bm());
            AddEntry(StringTable.BN(), StringTable.Bn(), StringTable.BO(), StringTable.Bo(), StringTable.BP(), StringTable.Bp(), StringTable.BQ());
            // englishTexts and germanTexts both receive StringTable.Br().
            AddEntry(StringTable.Bq(), StringTable.BR(), StringTable.Br(), StringTable.BS(), StringTable.Br(), StringTable.Bs(), StringTable.BT());
            // StringTable.BU() is stored for this key in all six dictionaries, so Translate
            // returns it whatever the active culture.
            AddEntry(StringTable.Bt(), StringTable.BU(), StringTable.BU(), StringTable.BU(), StringTable.BU(), StringTable.BU(), StringTable.BU());
            AddEntry(StringTable.Bu(), StringTable.BV(), StringTable.Bv(), StringTable.BW(), StringTable.Bw(), StringTable.BX(), StringTable.Bx());
            AddEntry(StringTable.BY(), StringTable.By(), StringTable.BZ(), StringTable.Bz(), StringTable.bA(), StringTable.ba(), StringTable.bB());
            AddEntry(StringTable.bb(), StringTable.bC(), StringTable.bc(), StringTable.bD(), StringTable.bd(), StringTable.bE(), StringTable.be());
            AddEntry(StringTable.bF(), StringTable.bf(), StringTable.bG(), StringTable.bg(), StringTable.bH(), StringTable.bh(), StringTable.bI());
            AddEntry(StringTable.bi(), StringTable.bJ(), StringTable.bj(), StringTable.bK(), StringTable.bk(), StringTable.bL(), StringTable.bl());
            AddEntry(StringTable.bM(), StringTable.bm(), StringTable.bN(), StringTable.bn(), StringTable.bO(), StringTable.bo(), StringTable.bP());
            AddEntry(StringTable.bp(), StringTable.bQ(), StringTable.bq(), StringTable.bR(), StringTable.br(), StringTable.bS(), StringTable.bs());
            AddEntry(StringTable.bT(), StringTable.bt(), StringTable.bU(), StringTable.bu(), StringTable.bV(), StringTable.bv(), StringTable.bW());
            AddEntry(StringTable.bw(), StringTable.bX(), StringTable.bx(), StringTable.bY(), StringTable.by(), StringTable.bZ(), StringTable.bz());
            AddEntry(StringTable.CA(), StringTable.Ca(), StringTable.CB(), StringTable.Cb(), StringTable.CC(), StringTable.Cc(), StringTable.CD());
            AddEntry(StringTable.Cd(), StringTable.CE(), StringTable.Ce(), StringTable.CF(), StringTable.Cf(), StringTable.CG(), StringTable.Cg());
            AddEntry(StringTable.CH(), StringTable.Ch(), StringTable.CI(), StringTable.Ci(), StringTable.CJ(), StringTable.Cj(), StringTable.CK());
            AddEntry(StringTable.Ck(), StringTable.CL(), StringTable.Cl(), StringTable.CM(), StringTable.Cm(), StringTable.CN(), StringTable.Cn());
            AddEntry(StringTable.CO(), StringTable.Co(), StringTable.CP(), StringTable.Cp(), StringTable.CQ(), StringTable.Cq(), StringTable.CR());
            AddEntry(StringTable.Cr(), StringTable.CS(), StringTable.Cs(), StringTable.CT(), StringTable.Ct(), StringTable.CU(), StringTable.Cu());
            AddEntry(StringTable.CV(), StringTable.Cv(), StringTable.CW(), StringTable.Cw(), StringTable.CX(), StringTable.Cx(), StringTable.CY());
            AddEntry(StringTable.Cy(), StringTable.CZ(), StringTable.Cz(), StringTable.cA(), StringTable.ca(), StringTable.cB(), StringTable.cb());
            AddEntry(StringTable.cC(), StringTable.cc(), StringTable.cD(), StringTable.cd(), StringTable.cE(), StringTable.ce(), StringTable.cF());
            AddEntry(StringTable.cf(), StringTable.cG(), StringTable.cg(), StringTable.cH(), StringTable.ch(), StringTable.cI(), StringTable.ci());
            // Four dictionaries share StringTable.cK(); only chineseTexts and germanTexts get
            // their own values.
            AddEntry(StringTable.cJ(), StringTable.cj(), StringTable.cK(), StringTable.cK(), StringTable.ck(), StringTable.cK(), StringTable.cK());
            // englishTexts and spanishTexts share StringTable.cM().
            AddEntry(StringTable.cL(), StringTable.cl(), StringTable.cM(), StringTable.cm(), StringTable.cN(), StringTable.cn(), StringTable.cM());
            AddEntry(StringTable.cO(), StringTable.co(), StringTable.cP(), StringTable.cp(), StringTable.cQ(), StringTable.cq(), StringTable.cR());
            AddEntry(StringTable.cr(), StringTable.cS(), StringTable.cs(), StringTable.cT(), StringTable.ct(), StringTable.cU(), StringTable.cu());
            AddEntry(StringTable.cV(), StringTable.cv(), StringTable.cW(), StringTable.cw(), StringTable.cX(), StringTable.cx(), StringTable.cY());
            AddEntry(StringTable.cy(), StringTable.cZ(), StringTable.cz(), StringTable.DA(), StringTable.Da(), StringTable.DB(), StringTable.Db());
            AddEntry(StringTable.DC(), StringTable.Dc(), StringTable.DD(), StringTable.Dd(), StringTable.DE(), StringTable.De(), StringTable.DF());
            AddEntry(StringTable.Df(), StringTable.DG(), StringTable.Dg(), StringTable.DH(), StringTable.Dh(), StringTable.DI(), StringTable.Di());
            AddEntry(StringTable.DJ(), StringTable.Dj(), StringTable.DK(), StringTable.Dk(), StringTable.DL(), StringTable.Dl(), StringTable.DM());
            AddEntry(StringTable.Dm(), StringTable.DN(), StringTable.Dn(), StringTable.DO(), StringTable.Do(), StringTable.DP(), StringTable.Dp());
            AddEntry(StringTable.DQ(), StringTable.Dq(), StringTable.DR(), StringTable.Dr(), StringTable.DS(), StringTable.Ds(), StringTable.DT());
            AddEntry(StringTable.Dt(), StringTable.DU(), StringTable.Du(), StringTable.DV(), StringTable.Dv(), StringTable.DW(), StringTable.Dw());
            AddEntry(StringTable.DX(), StringTable.Dx(), StringTable.DY(), StringTable.Dy(), StringTable.DZ(), StringTable.Dz(), StringTable.dA());
            AddEntry(StringTable.da(), StringTable.dB(), StringTable.db(), StringTable.dC(), StringTable.dc(), StringTable.dD(), StringTable.dd());
            AddEntry(StringTable.dE(), StringTable.de(), StringTable.dF(), StringTable.df(), StringTable.GetString376(), StringTable.GetString377(), StringTable.GetString378());
            AddEntry(StringTable.GetString379(), StringTable.GetString380(), StringTable.GetString381(), StringTable.GetString382(), StringTable.GetString383(), StringTable.GetString384(), StringTable.GetString385());
            AddEntry(StringTable.GetString386(), StringTable.GetString387(), StringTable.GetString388(), StringTable.GetString389(), StringTable.GetString390(), StringTable.GetString391(), StringTable.GetString392());
            AddEntry(StringTable.GetString393(), StringTable.GetString394(), StringTable.GetString395(), StringTable.GetString396(), StringTable.GetString397(), StringTable.GetString398(), StringTable.GetString399());
            AddEntry(StringTable.GetString400(), StringTable.GetString401(), StringTable.GetString402(), StringTable.GetString403(), StringTable.GetString404(), StringTable.GetString405(), StringTable.GetString406());
            AddEntry(StringTable.GetString407(), StringTable.GetString408(), StringTable.GetString409(), StringTable.GetString410(), StringTable.GetString411(), StringTable.GetString412(), StringTable.GetString413());
            AddEntry(StringTable.GetString414(), StringTable.GetString415(), StringTable.GetString416(), StringTable.GetString417(), StringTable.GetString418(), StringTable.GetString419(), StringTable.GetString420());
            // The English, German, French and Spanish texts of this key are reused by the
            // StringTable.GetString645() entry.
            AddEntry(StringTable.GetString421(), StringTable.GetString422(), StringTable.GetString423(), StringTable.GetString424(), StringTable.GetString425(), StringTable.GetString426(), StringTable.GetString427());
            AddEntry(StringTable.GetString428(), StringTable.GetString429(), StringTable.GetString430(), StringTable.GetString431(), StringTable.GetString432(), StringTable.GetString433(), StringTable.GetString434());
            AddEntry(StringTable.GetString435(), StringTable.GetString436(), StringTable.GetString437(), StringTable.GetString438(), StringTable.GetString439(), StringTable.GetString440(), StringTable.GetString441());
            AddEntry(StringTable.GetString442(), StringTable.GetString443(), StringTable.GetString444(), StringTable.GetString445(), StringTable.GetString446(), StringTable.GetString447(), StringTable.GetString448());
            // Shares every text with the StringTable.CH() entry except the japaneseTexts value,
            // which here is StringTable.GetString450().
            AddEntry(StringTable.GetString449(), StringTable.Ch(), StringTable.CI(), StringTable.GetString450(), StringTable.CJ(), StringTable.Cj(), StringTable.CK());
            AddEntry(StringTable.GetString451(), StringTable.GetString452(), StringTable.GetString453(), StringTable.GetString454(), StringTable.GetString455(), StringTable.GetString456(), StringTable.GetString457());
            // englishTexts and germanTexts share StringTable.GetString460().
            AddEntry(StringTable.GetString458(), StringTable.GetString459(), StringTable.GetString460(), StringTable.GetString461(), StringTable.GetString460(), StringTable.GetString462(), StringTable.GetString463());
            AddEntry(StringTable.GetString464(), StringTable.GetString465(), StringTable.GetString466(), StringTable.GetString467(), StringTable.GetString468(), StringTable.GetString469(), StringTable.GetString470());
            // chineseTexts and japaneseTexts share StringTable.GetString472(), and englishTexts
            // and frenchTexts share StringTable.GetString473().
            AddEntry(StringTable.GetString471(), StringTable.GetString472(), StringTable.GetString473(), StringTable.GetString472(), StringTable.GetString474(), StringTable.GetString473(), StringTable.GetString475());
            AddEntry(StringTable.GetString476(), StringTable.GetString477(), StringTable.GetString478(), StringTable.GetString479(), StringTable.GetString480(), StringTable.GetString481(), StringTable.GetString482());
            AddEntry(StringTable.GetString483(), StringTable.GetString484(), StringTable.GetString485(), StringTable.GetString486(), StringTable.GetString487(), StringTable.GetString488(), StringTable.GetString489());
            // Registers the same six texts as the StringTable.Bj() entry, under a second key.
            AddEntry(StringTable.GetString490(), StringTable.BK(), StringTable.Bk(), StringTable.BL(), StringTable.Bl(), StringTable.BM(), StringTable.Bm());
            AddEntry(StringTable.GetString491(), StringTable.GetString492(), StringTable.GetString493(), StringTable.GetString494(), StringTable.GetString495(), StringTable.GetString496(), StringTable.GetString497());
            AddEntry(StringTable.GetString498(), StringTable.GetString499(), StringTable.GetString500(), StringTable.GetString501(), StringTable.GetString502(), StringTable.GetString503(), StringTable.GetString504());
            AddEntry(StringTable.GetString505(), StringTable.GetString506(), StringTable.GetString507(), StringTable.GetString508(), StringTable.GetString509(), StringTable.GetString510(), StringTable.GetString511());
            AddEntry(StringTable.GetString512(), StringTable.GetString513(), StringTable.GetString514(), StringTable.GetString515(), StringTable.GetString516(), StringTable.GetString517(), StringTable.GetString518());
            AddEntry(StringTable.GetString519(), StringTable.GetString520(), StringTable.GetString521(), StringTable.GetString522(), StringTable.GetString523(), StringTable.GetString524(), StringTable.GetString525());
            AddEntry(StringTable.GetString526(), StringTable.GetString527(), StringTable.GetString528(), StringTable.GetString529(), StringTable.GetString530(), StringTable.GetString531(), StringTable.GetString532());
            AddEntry(StringTable.GetString533(), StringTable.GetString534(), StringTable.GetString535(), StringTable.GetString536(), StringTable.GetString537(), StringTable.GetString538(), StringTable.GetString539());
            AddEntry(StringTable.GetString540(), StringTable.GetString541(), StringTable.GetString542(), StringTable.GetString543(), StringTable.GetString544(), StringTable.GetString545(), StringTable.GetString546());
            AddEntry(StringTable.GetString547(), StringTable.GetString548(), StringTable.GetString549(), StringTable.GetString550(), StringTable.GetString551(), StringTable.GetString552(), StringTable.GetString553());
            AddEntry(StringTable.GetString554(), StringTable.GetString555(), StringTable.GetString556(), StringTable.GetString557(), StringTable.GetString558(), StringTable.GetString559(), StringTable.GetString560());
            AddEntry(StringTable.GetString561(), StringTable.GetString562(), StringTable.GetString563(), StringTable.GetString564(), StringTable.GetString565(), StringTable.GetString566(), StringTable.GetString567());
            AddEntry(StringTable.GetString568(), StringTable.GetString569(), StringTable.GetString570(), StringTable.GetString571(), StringTable.GetString572(), StringTable.GetString573(), StringTable.GetString574());
            AddEntry(StringTable.GetString575(), StringTable.GetString576(), StringTable.GetString577(), StringTable.GetString578(), StringTable.GetString579(), StringTable.GetString580(), StringTable.GetString581());
            AddEntry(StringTable.GetString582(), StringTable.GetString583(), StringTable.GetString584(), StringTable.GetString585(), StringTable.GetString586(), StringTable.GetString587(), StringTable.GetString588());
            AddEntry(StringTable.GetString589(), StringTable.GetString590(), StringTable.GetString591(), StringTable.GetString592(), StringTable.GetString593(), StringTable.GetString594(), StringTable.GetString595());
            AddEntry(StringTable.GetString596(), StringTable.GetString597(), StringTable.GetString598(), StringTable.GetString599(), StringTable.GetString600(), StringTable.GetString601(), StringTable.GetString602());
            AddEntry(StringTable.GetString603(), StringTable.GetString604(), StringTable.GetString605(), StringTable.GetString606(), StringTable.GetString607(), StringTable.GetString608(), StringTable.GetString609());
            AddEntry(StringTable.GetString610(), StringTable.GetString611(), StringTable.GetString612(), StringTable.GetString613(), StringTable.GetString614(), StringTable.GetString615(), StringTable.GetString616());
            AddEntry(StringTable.GetString617(), StringTable.GetString618(), StringTable.GetString619(), StringTable.GetString620(), StringTable.GetString621(), StringTable.GetString622(), StringTable.GetString623());
            AddEntry(StringTable.GetString624(), StringTable.GetString625(), StringTable.GetString626(), StringTable.GetString627(), StringTable.GetString628(), StringTable.GetString629(), StringTable.GetString630());
            AddEntry(StringTable.GetString631(), StringTable.GetString632(), StringTable.GetString633(), StringTable.GetString634(), StringTable.GetString635(), StringTable.GetString636(), StringTable.GetString637());
            AddEntry(StringTable.GetString638(), StringTable.GetString639(), StringTable.GetString640(), StringTable.GetString641(), StringTable.GetString642(), StringTable.GetString643(), StringTable.GetString644());
            // Takes the English, German, French and Spanish texts of the
            // StringTable.GetString421() entry; only the Chinese and Japanese texts are its own.
            AddEntry(StringTable.GetString645(), StringTable.GetString646(), StringTable.GetString423(), StringTable.GetString647(), StringTable.GetString425(), StringTable.GetString426(), StringTable.GetString427());
            AddEntry(StringTable.GetString648(), StringTable.GetString649(), StringTable.GetString650(), StringTable.GetString651(), StringTable.GetString652(), StringTable.GetString653(), StringTable.GetString654());
            AddEntry(StringTable.GetString655(), StringTable.GetString656(), StringTable.GetString657(), StringTable.GetString658(), StringTable.GetString659(), StringTable.GetString660(), StringTable.GetString661());
            AddEntry(StringTable.GetString662(), StringTable.GetString663(), StringTable.GetString664(), StringTable.GetString665(), StringTable.GetString666(), StringTable.GetString667(), StringTable.GetString668());
            AddEntry(StringTable.GetString669(), StringTable.GetString670(), StringTable.GetString671(), StringTable.GetString672(), StringTable.GetString673(), StringTable.GetString674(), StringTable.GetString675());
            AddEntry(StringTable.GetString676(), StringTable.GetString677(), StringTable.GetString678(), StringTable.GetString679(), StringTable.GetString680(), StringTable.GetString681(), StringTable.GetString682());
            // Registers the same six texts as the StringTable.GetString617() entry.
            AddEntry(StringTable.GetString683(), StringTable.GetString618(), StringTable.GetString619(), StringTable.GetString620(), StringTable.GetString621(), StringTable.GetString622(), StringTable.GetString623());
            AddEntry(StringTable.GetString684(), StringTable.GetString685(), StringTable.GetString686(), StringTable.GetString687(), StringTable.GetString688(), StringTable.GetString689(), StringTable.GetString690());
            // Registers the same six texts as the StringTable.GetString662() entry.
            AddEntry(StringTable.GetString691(), StringTable.GetString663(), StringTable.GetString664(), StringTable.GetString665(), StringTable.GetString666(), StringTable.GetString667(), StringTable.GetString668());
            AddEntry(StringTable.GetString692(), StringTable.GetString693(), StringTable.GetString694(), StringTable.GetString695(), StringTable.GetString696(), StringTable.GetString697(), StringTable.GetString698());
            AddEntry(StringTable.GetString699(), StringTable.GetString700(), StringTable.GetString701(), StringTable.GetString702(), StringTable.GetString703(), StringTable.GetString704(), StringTable.GetString705());
            AddEntry(StringTable.GetString706(), StringTable.GetString707(), StringTable.GetString708(), StringTable.GetString709(), StringTable.GetString710(), StringTable.GetString711(), StringTable.GetString712());
            // Texts of this entry are reused elsewhere: the Chinese and Japanese ones by the
            // StringTable.CachedString1052() entry, the other four by the
            // StringTable.CachedString832() entry.
            AddEntry(StringTable.GetString713(), StringTable.GetString714(), StringTable.GetString715(), StringTable.GetString716(), StringTable.GetString717(), StringTable.GetString718(), StringTable.GetString719());
            // The japaneseTexts value StringTable.GetString709() is the same one the
            // StringTable.GetString706() entry uses.
            AddEntry(StringTable.GetString720(), StringTable.GetString721(), StringTable.GetString722(), StringTable.GetString709(), StringTable.GetString723(), StringTable.GetString724(), StringTable.GetString725());
            AddEntry(StringTable.GetString726(), StringTable.GetString727(), StringTable.GetString728(), StringTable.GetString729(), StringTable.GetString730(), StringTable.GetString731(), StringTable.GetString732());
            AddEntry(StringTable.GetString733(), StringTable.GetString734(), StringTable.GetString735(), StringTable.GetString736(), StringTable.GetString737(), StringTable.GetString738(), StringTable.GetString739());
            AddEntry(StringTable.GetString740(), StringTable.GetString741(), StringTable.GetString742(), StringTable.GetString743(), StringTable.GetString744(), StringTable.GetString745(), StringTable.GetString746());
            AddEntry(StringTable.GetString747(), StringTable.GetString748(), StringTable.GetString749(), StringTable.CachedString750(), StringTable.CachedString751(), StringTable.CachedString752(), StringTable.CachedString753());
            AddEntry(StringTable.CachedString754(), StringTable.CachedString755(), StringTable.CachedString756(), StringTable.CachedString757(), StringTable.CachedString758(), StringTable.CachedString759(), StringTable.CachedString760());
            AddEntry(StringTable.CachedString761(), StringTable.CachedString762(), StringTable.CachedString763(), StringTable.CachedString764(), StringTable.CachedString765(), StringTable.CachedString766(), StringTable.CachedString767());
            AddEntry(StringTable.CachedString768(), StringTable.CachedString769(), StringTable.CachedString770(), StringTable.CachedString771(), StringTable.CachedString772(), StringTable.CachedString773(), StringTable.CachedString774());
            AddEntry(StringTable.CachedString775(), StringTable.CachedString776(), StringTable.CachedString777(), StringTable.CachedString778(), StringTable.CachedString779(), StringTable.CachedString780(), StringTable.CachedString781());
            AddEntry(StringTable.CachedString782(), StringTable.CachedString783(), StringTable.CachedString784(), StringTable.CachedString785(), StringTable.CachedString786(), StringTable.CachedString787(), StringTable.CachedString788());
            // Registers the same six texts as the StringTable.GetString676() entry.
            AddEntry(StringTable.CachedString789(), StringTable.GetString677(), StringTable.GetString678(), StringTable.GetString679(), StringTable.GetString680(), StringTable.GetString681(), StringTable.GetString682());
            AddEntry(StringTable.CachedString790(), StringTable.CachedString791(), StringTable.CachedString792(), StringTable.CachedString793(), StringTable.CachedString794(), StringTable.CachedString795(), StringTable.CachedString796());
            AddEntry(StringTable.CachedString797(), StringTable.CachedString798(), StringTable.CachedString799(), StringTable.CachedString800(), StringTable.CachedString801(), StringTable.CachedString802(), StringTable.CachedString803());
            AddEntry(StringTable.CachedString804(), StringTable.CachedString805(), StringTable.CachedString806(), StringTable.CachedString807(), StringTable.CachedString808(), StringTable.CachedString809(), StringTable.CachedString810());
            AddEntry(StringTable.CachedString811(), StringTable.CachedString812(), StringTable.CachedString813(), StringTable.CachedString814(), StringTable.CachedString815(), StringTable.CachedString816(), StringTable.CachedString817());
            AddEntry(StringTable.CachedString818(), StringTable.CachedString819(), StringTable.CachedString820(), StringTable.CachedString821(), StringTable.CachedString822(), StringTable.CachedString823(), StringTable.CachedString824());
            AddEntry(StringTable.CachedString825(), StringTable.CachedString826(), StringTable.CachedString827(), StringTable.CachedString828(), StringTable.CachedString829(), StringTable.CachedString830(), StringTable.CachedString831());
            // Takes the English, German, French and Spanish texts of the
            // StringTable.GetString713() entry; the Chinese and Japanese texts are its own.
            AddEntry(StringTable.CachedString832(), StringTable.CachedString833(), StringTable.GetString715(), StringTable.CachedString834(), StringTable.GetString717(), StringTable.GetString718(), StringTable.GetString719());
            AddEntry(StringTable.CachedString835(), StringTable.CachedString836(), StringTable.CachedString837(), StringTable.CachedString838(), StringTable.CachedString839(), StringTable.CachedString840(), StringTable.CachedString841());
            AddEntry(StringTable.CachedString842(), StringTable.CachedString843(), StringTable.CachedString844(), StringTable.CachedString845(), StringTable.CachedString846(), StringTable.CachedString847(), StringTable.CachedString848());
            AddEntry(StringTable.CachedString849(), StringTable.CachedString850(), StringTable.CachedString851(), StringTable.CachedString852(), StringTable.CachedString853(), StringTable.CachedString854(), StringTable.CachedString855());
            AddEntry(StringTable.CachedString856(), StringTable.CachedString857(), StringTable.CachedString858(), StringTable.CachedString859(), StringTable.CachedString860(), StringTable.CachedString861(), StringTable.CachedString862());
            AddEntry(StringTable.CachedString863(), StringTable.CachedString864(), StringTable.CachedString865(), StringTable.CachedString866(), StringTable.CachedString867(), StringTable.CachedString868(), StringTable.CachedString869());
            AddEntry(StringTable.CachedString870(), StringTable.CachedString871(), StringTable.CachedString872(), StringTable.CachedString873(), StringTable.CachedString874(), StringTable.CachedString875(), StringTable.CachedString876());
            AddEntry(StringTable.CachedString877(), StringTable.CachedString878(), StringTable.CachedString879(), StringTable.CachedString880(), StringTable.CachedString881(), StringTable.CachedString882(), StringTable.CachedString883());
            AddEntry(StringTable.CachedString884(), StringTable.CachedString885(), StringTable.CachedString886(), StringTable.CachedString887(), StringTable.CachedString888(), StringTable.CachedString889(), StringTable.CachedString890());
            AddEntry(StringTable.CachedString891(), StringTable.CachedString892(), StringTable.CachedString893(), StringTable.CachedString894(), StringTable.CachedString895(), StringTable.CachedString896(), StringTable.CachedString897());
            AddEntry(StringTable.CachedString898(), StringTable.CachedString899(), StringTable.CachedString900(), StringTable.CachedString901(), StringTable.CachedString902(), StringTable.CachedString903(), StringTable.CachedString904());
            AddEntry(StringTable.CachedString905(), StringTable.CachedString906(), StringTable.CachedString907(), StringTable.CachedString908(), StringTable.CachedString909(), StringTable.CachedString910(), StringTable.CachedString911());
            AddEntry(StringTable.CachedString912(), StringTable.CachedString913(), StringTable.CachedString914(), StringTable.CachedString915(), StringTable.CachedString916(), StringTable.CachedString917(), StringTable.CachedString918());
            AddEntry(StringTable.CachedString919(), StringTable.CachedString920(), StringTable.CachedString921(), StringTable.CachedString922(), StringTable.CachedString923(), StringTable.CachedString924(), StringTable.CachedString925());
            AddEntry(StringTable.CachedString926(), StringTable.CachedString927(), StringTable.CachedString928(), StringTable.CachedString929(), StringTable.CachedString930(), StringTable.CachedString931(), StringTable.CachedString932());
            AddEntry(StringTable.CachedString933(), StringTable.CachedString934(), StringTable.CachedString935(), StringTable.CachedString936(), StringTable.CachedString937(), StringTable.CachedString938(), StringTable.CachedString939());
            AddEntry(StringTable.CachedString940(), StringTable.CachedString941(), StringTable.CachedString942(), StringTable.CachedString943(), StringTable.CachedString944(), StringTable.CachedString945(), StringTable.CachedString946());
            AddEntry(StringTable.CachedString947(), StringTable.CachedString948(), StringTable.CachedString949(), StringTable.CachedString950(), StringTable.CachedString951(), StringTable.CachedString952(), StringTable.CachedString953());
            AddEntry(StringTable.CachedString954(), StringTable.CachedString955(), StringTable.CachedString956(), StringTable.CachedString957(), StringTable.CachedString958(), StringTable.CachedString959(), StringTable.CachedString960());
            AddEntry(StringTable.CachedString961(), StringTable.CachedString962(), StringTable.CachedString963(), StringTable.CachedString964(), StringTable.CachedString965(), StringTable.CachedString966(), StringTable.CachedString967());
            AddEntry(StringTable.CachedString968(), StringTable.CachedString969(), StringTable.CachedString970(), StringTable.CachedString971(), StringTable.CachedString972(), StringTable.CachedString973(), StringTable.CachedString974());
            AddEntry(StringTable.CachedString975(), StringTable.CachedString976(), StringTable.CachedString977(), StringTable.CachedString978(), StringTable.CachedString979(), StringTable.CachedString980(), StringTable.CachedString981());
            AddEntry(StringTable.CachedString982(), StringTable.CachedString983(), StringTable.CachedString984(), StringTable.CachedString985(), StringTable.CachedString986(), StringTable.CachedString987(), StringTable.CachedString988());
            AddEntry(StringTable.CachedString989(), StringTable.CachedString990(), StringTable.CachedString991(), StringTable.CachedString992(), StringTable.CachedString993(), StringTable.CachedString994(), StringTable.CachedString995());
            AddEntry(StringTable.CachedString996(), StringTable.CachedString997(), StringTable.CachedString998(), StringTable.CachedString999(), StringTable.CachedString1000(), StringTable.CachedString1001(), StringTable.CachedString1002());
            AddEntry(StringTable.CachedString1003(), StringTable.CachedString1004(), StringTable.CachedString1005(), StringTable.CachedString1006(), StringTable.CachedString1007(), StringTable.CachedString1008(), StringTable.CachedString1009());
            AddEntry(StringTable.CachedString1010(), StringTable.CachedString1011(), StringTable.CachedString1012(), StringTable.CachedString1013(), StringTable.CachedString1014(), StringTable.CachedString1015(), StringTable.CachedString1016());
            AddEntry(StringTable.CachedString1017(), StringTable.CachedString1018(), StringTable.CachedString1019(), StringTable.CachedString1020(), StringTable.CachedString1021(), StringTable.CachedString1022(), StringTable.CachedString1023());
            AddEntry(StringTable.CachedString1024(), StringTable.CachedString1025(), StringTable.CachedString1026(), StringTable.CachedString1027(), StringTable.CachedString1028(), StringTable.CachedString1029(), StringTable.CachedString1030());
            AddEntry(StringTable.CachedString1031(), StringTable.CachedString1032(), StringTable.CachedString1033(), StringTable.CachedString1034(), StringTable.CachedString1035(), StringTable.CachedString1036(), StringTable.CachedString1037());
            AddEntry(StringTable.CachedString1038(), StringTable.CachedString1039(), StringTable.CachedString1040(), StringTable.CachedString1041(), StringTable.CachedString1042(), StringTable.CachedString1043(), StringTable.CachedString1044());
            AddEntry(StringTable.CachedString1045(), StringTable.CachedString1046(), StringTable.CachedString1047(), StringTable.CachedString1048(), StringTable.CachedString1049(), StringTable.CachedString1050(), StringTable.CachedString1051());
            // Takes the Chinese and Japanese texts of the StringTable.GetString713() entry; the
            // other four texts are its own.
            AddEntry(StringTable.CachedString1052(), StringTable.GetString714(), StringTable.CachedString1053(), StringTable.GetString716(), StringTable.CachedString1054(), StringTable.CachedString1055(), StringTable.CachedString1056());
            AddEntry(StringTable.CachedString1057(), StringTable.CachedString1058(), StringTable.CachedString1059(), StringTable.CachedString1060(), StringTable.CachedString1061(), StringTable.CachedString1062(), StringTable.CachedString1063());
            AddEntry(StringTable.CachedString1064(), StringTable.CachedString1065(), StringTable.CachedString1066(), StringTable.CachedString1067(), StringTable.CachedString1068(), StringTable.CachedString1069(), StringTable.CachedString1070());
            AddEntry(StringTable.CachedString1071(), StringTable.CachedString1072(), StringTable.CachedString1073(), StringTable.CachedString1074(), StringTable.CachedString1075(), StringTable.CachedString1076(), StringTable.CachedString1077());
            AddEntry(StringTable.CachedString1078(), StringTable.CachedString1079(), StringTable.CachedString1080(), StringTable.CachedString1081(), StringTable.CachedString1082(), StringTable.CachedString1083(), StringTable.CachedString1084());
            AddEntry(StringTable.CachedString1085(), StringTable.CachedString1086(), StringTable.CachedString1087(), StringTable.CachedString1088(), StringTable.CachedString1089(), StringTable.CachedString1090(), StringTable.CachedString1091());
            AddEntry(StringTable.CachedString1092(), StringTable.CachedString1093(), StringTable.CachedString1094(), StringTable.CachedString1095(), StringTable.CachedString1096(), StringTable.CachedString1097(), StringTable.CachedString1098());
            AddEntry(StringTable.CachedString1099(), StringTable.CachedString1100(), StringTable.CachedString1101(), StringTable.CachedString1102(), StringTable.CachedString1103(), StringTable.CachedString1104(), StringTable.CachedString1105());
            // englishTexts, germanTexts and frenchTexts all receive
            // StringTable.CachedString1108().
            AddEntry(StringTable.CachedString1106(), StringTable.CachedString1107(), StringTable.CachedString1108(), StringTable.CachedString1109(), StringTable.CachedString1108(), StringTable.CachedString1108(), StringTable.CachedString1110());
            AddEntry(StringTable.CachedString1111(), StringTable.CachedString1112(), StringTable.CachedString1113(), StringTable.CachedString1114(), StringTable.CachedString1115(), StringTable.CachedString1116(), StringTable.CachedString1117());
            AddEntry(StringTable.kN(), StringTable.kn(), StringTable.kO(), StringTable.ko(), StringTable.kP(), StringTable.kp(), StringTable.kQ());
            AddEntry(StringTable.kq(), StringTable.kR(), StringTable.kr(), StringTable.kS(), StringTable.ks(), StringTable.kT(), StringTable.kt());
            AddEntry(StringTable.kU(), StringTable.ku(), StringTable.kV(), StringTable.kv(), StringTable.kW(), StringTable.kw(), StringTable.kX());
            AddEntry(StringTable.kx(), StringTable.kY(), StringTable.ky(), StringTable.kZ(), StringTable.kz(), StringTable.LA(), StringTable.La());
            AddEntry(StringTable.LB(), StringTable.Lb(), StringTable.LC(), StringTable.Lc(), StringTable.LD(), StringTable.Ld(), StringTable.LE());
            AddEntry(StringTable.Le(), StringTable.LF(), StringTable.Lf(), StringTable.LG(), StringTable.Lg(), StringTable.LH(), StringTable.Lh());
            AddEntry(StringTable.LI(), StringTable.Li(), StringTable.LJ(), StringTable.Lj(), StringTable.LK(), StringTable.Lk(), StringTable.LL());
            AddEntry(StringTable.Ll(), StringTable.LM(), StringTable.Lm(), StringTable.LN(), StringTable.Ln(), StringTable.LO(), StringTable.Lo());
            AddEntry(StringTable.LP(), StringTable.Lp(), StringTable.LQ(), StringTable.Lq(), StringTable.LR(), StringTable.Lr(), StringTable.LS());
            // spanishTexts gets StringTable.GetString560(), the same value the
            // StringTable.GetString554() entry uses.
            AddEntry(StringTable.Ls(), StringTable.LT(), StringTable.Lt(), StringTable.LU(), StringTable.Lu(), StringTable.LV(), StringTable.GetString560());
            // spanishTexts gets StringTable.GetString567(), which it shares with the
            // StringTable.GetString561() entry.
            AddEntry(StringTable.Lv(), StringTable.LW(), StringTable.Lw(), StringTable.LX(), StringTable.Lx(), StringTable.LY(), StringTable.GetString567());
            AddEntry(StringTable.Ly(), StringTable.LZ(), StringTable.Lz(), StringTable.lA(), StringTable.la(), StringTable.lB(), StringTable.lb());
            AddEntry(StringTable.lC(), StringTable.lc(), StringTable.lD(), StringTable.ld(), StringTable.lE(), StringTable.le(), StringTable.lF());
            AddEntry(StringTable.lf(), StringTable.lG(), StringTable.lg(), StringTable.lH(), StringTable.lh(), StringTable.lI(), StringTable.li());
            AddEntry(StringTable.lJ(), StringTable.lj(), StringTable.lK(), StringTable.lk(), StringTable.lL(), StringTable.ll(), StringTable.lM());
            // This is the last registration. AddEntry is private and is called only from this
            // method during type initialization, so a new text has to be added here to exist at
            // all.
            AddEntry(StringTable.lm(), StringTable.lN(), StringTable.ln(), StringTable.lO(), StringTable.lo(), StringTable.lP(), StringTable.lp());
        }
    }
}
