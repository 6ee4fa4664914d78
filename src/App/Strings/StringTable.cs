/*
 * Serves a fixed set of strings from one shared UTF-8 byte buffer, decoding each string on first
 * request and keeping it for later calls. Each public accessor owns one slot: it returns its entry
 * in Cache if set, or else calls Load with that slot's index plus a byte offset and byte length
 * into Data. Load decodes that slice, stores the result in the slot and returns it, so later calls
 * skip decoding. Data and Cache are shared static state and must be assigned before the first
 * accessor runs. For the last accessor, df, to work, Cache needs at least 376 elements and Data at
 * least 6635 bytes.
 */
using System.Runtime.InteropServices;

namespace App.Strings {
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class StringTable {
		/// <summary>
		/// Holds the encoded text of every slot; an accessor reads bytes offset through offset +
		/// length - 1. For example, A() reads bytes 0 to 14. Must be non-null before the first
		/// Load, or GetString throws ArgumentNullException.
		/// </summary>
		internal static byte[] Data;
		/// <summary>
		/// One entry per accessor, null until that slot is first loaded. A null array throws
		/// NullReferenceException on the first lookup, before Load is reached. Writing null back
		/// into an entry makes the next call decode that slice again.
		/// </summary>
		internal static string[] Cache;
		
		/// <summary>
		/// Decodes length bytes of Data starting at offset, caches the result at index and returns
		/// it. length counts bytes, not characters, so a slice with multi-byte characters yields a
		/// shorter string.
		/// </summary>
		private static string Load(int index, int offset, int length) {
			// Encoding.UTF8 replaces invalid byte sequences with U+FFFD rather than throwing, so
			// an offset that cuts a character in half gives replacement characters, not an error.
			// A null Data or a slice running past its end throws before the cache write, so the
			// slot stays null and each later call retries and throws again.
			string value = System.Text.Encoding.UTF8.GetString(Data, offset, length);
			// Storing before returning lets later calls skip decoding. Two threads that both see
			// null will both decode and both write. The strings are equal in content and the later
			// write stays, but callers may hold different instances, so compare them by value, not
			// by reference.
			Cache[index] = value;
			return value;
		}
		
		/// <summary>
		/// Slot 0 covers bytes 0 to 14 (offset 0, length 15); a() then starts at 15 = 0 + 15.
		/// </summary>
		public static string A() {
			// ?? calls Load only when the slot is null. GetString never returns null, so after the
			// first call this slot stays filled unless something writes null back.
			return Cache[0] ?? Load(0, 0, 15);
		}

		/// <summary>
		/// The index read from Cache must equal the index passed to Load. If the two differed, the
		/// result would land in another slot and this accessor would decode on every call.
		/// </summary>
		public static string a() {
			return Cache[1] ?? Load(1, 15, 6);
		}

		/// <summary>
		/// Offset 21 is a()'s 15 + 6. The slice covers bytes 21 to 30, and 21 + 10 = 31 is where
		/// b() begins.
		/// </summary>
		public static string B() {
			return Cache[2] ?? Load(2, 21, 10);
		}

		public static string b() {
			return Cache[3] ?? Load(3, 31, 14);
		}

		public static string C() {
			return Cache[4] ?? Load(4, 45, 8);
		}

		public static string c() {
			return Cache[5] ?? Load(5, 53, 9);
		}

		public static string D() {
			return Cache[6] ?? Load(6, 62, 5);
		}

		public static string d() {
			return Cache[7] ?? Load(7, 67, 16);
		}

		public static string E() {
			// 12 bytes from 83 end at 94, and e() starts at 95 = 83 + 12.
			return Cache[8] ?? Load(8, 83, 12);
		}

		public static string e() {
			return Cache[9] ?? Load(9, 95, 7);
		}

		public static string F() {
			return Cache[10] ?? Load(10, 102, 11);
		}

		public static string f() {
			return Cache[11] ?? Load(11, 113, 2);
		}

		public static string G() {
			// 25 bytes from 115 to 139; g() continues at 140.
			return Cache[12] ?? Load(12, 115, 25);
		}

		public static string g() {
			return Cache[13] ?? Load(13, 140, 7);
		}

		public static string H() {
			return Cache[14] ?? Load(14, 147, 14);
		}

		public static string h() {
			return Cache[15] ?? Load(15, 161, 16);
		}

		public static string I() {
			return Cache[16] ?? Load(16, 177, 16);
		}

		public static string i() {
			return Cache[17] ?? Load(17, 193, 15);
		}

		public static string J() {
			// 22 bytes at 208 run to 229, so j() reads from 230.
			return Cache[18] ?? Load(18, 208, 22);
		}

		public static string j() {
			return Cache[19] ?? Load(19, 230, 12);
		}

		public static string K() {
			return Cache[20] ?? Load(20, 242, 13);
		}

		public static string k() {
			return Cache[21] ?? Load(21, 255, 11);
		}

		public static string L() {
			return Cache[22] ?? Load(22, 266, 9);
		}

		public static string l() {
			return Cache[23] ?? Load(23, 275, 15);
		}

		public static string M() {
			// 28 bytes from 290 to 317; m() picks up at 318.
			return Cache[24] ?? Load(24, 290, 28);
		}

		public static string m() {
			return Cache[25] ?? Load(25, 318, 8);
		}

		public static string N() {
			return Cache[26] ?? Load(26, 326, 16);
		}

		public static string n() {
			return Cache[27] ?? Load(27, 342, 12);
		}

		public static string O() {
			return Cache[28] ?? Load(28, 354, 9);
		}

		public static string o() {
			return Cache[29] ?? Load(29, 363, 14);
		}

		public static string P() {
			// A three-byte slice, 377 to 379; p() begins at 380.
			return Cache[30] ?? Load(30, 377, 3);
		}

		public static string p() {
			return Cache[31] ?? Load(31, 380, 10);
		}

		public static string Q() {
			return Cache[32] ?? Load(32, 390, 2);
		}

		public static string q() {
			return Cache[33] ?? Load(33, 392, 8);
		}

		public static string R() {
			// R reads 27 bytes from 400 and r reads 28 from 427 = 400 + 27; S then begins at 455 =
			// 427 + 28.
			return Cache[34] ?? Load(34, 400, 27);
		}

		public static string r() {
			return Cache[35] ?? Load(35, 427, 28);
		}

		public static string S() {
			return Cache[36] ?? Load(36, 455, 6);
		}

		public static string s() {
			return Cache[37] ?? Load(37, 461, 9);
		}

		public static string T() {
			return Cache[38] ?? Load(38, 470, 8);
		}

		public static string t() {
			return Cache[39] ?? Load(39, 478, 9);
		}

		public static string U() {
			return Cache[40] ?? Load(40, 487, 9);
		}

		public static string u() {
			return Cache[41] ?? Load(41, 496, 18);
		}

		public static string V() {
			return Cache[42] ?? Load(42, 514, 12);
		}

		public static string v() {
			// 23 bytes at 526 end at 548; W() reads from 549.
			return Cache[43] ?? Load(43, 526, 23);
		}

		public static string W() {
			return Cache[44] ?? Load(44, 549, 4);
		}

		public static string w() {
			return Cache[45] ?? Load(45, 553, 17);
		}

		public static string X() {
			// A one-byte slice at 570 decodes to a single character. If that byte is 0x80 or
			// above, it is not valid UTF-8 on its own and comes back as U+FFFD.
			return Cache[46] ?? Load(46, 570, 1);
		}

		public static string x() {
			// 41 bytes from 571 to 611; Y() starts at 612.
			return Cache[47] ?? Load(47, 571, 41);
		}

		public static string Y() {
			return Cache[48] ?? Load(48, 612, 4);
		}

		public static string y() {
			return Cache[49] ?? Load(49, 616, 4);
		}

		public static string Z() {
			return Cache[50] ?? Load(50, 620, 5);
		}

		public static string z() {
			return Cache[51] ?? Load(51, 625, 6);
		}

		public static string aA() {
			return Cache[52] ?? Load(52, 631, 5);
		}

		public static string aa() {
			// 7 bytes at 636 run to 642, and aB() reads from 643.
			return Cache[53] ?? Load(53, 636, 7);
		}

		public static string aB() {
			return Cache[54] ?? Load(54, 643, 5);
		}

		public static string ab() {
			return Cache[55] ?? Load(55, 648, 9);
		}

		public static string aC() {
			return Cache[56] ?? Load(56, 657, 5);
		}

		public static string ac() {
			return Cache[57] ?? Load(57, 662, 7);
		}

		public static string aD() {
			return Cache[58] ?? Load(58, 669, 5);
		}

		public static string ad() {
			return Cache[59] ?? Load(59, 674, 9);
		}

		public static string aE() {
			return Cache[60] ?? Load(60, 683, 5);
		}

		public static string ae() {
			return Cache[61] ?? Load(61, 688, 8);
		}

		/// <summary>
		/// aF through ah read six adjacent two-byte slices, 696 to 707, each decoded and cached in
		/// its own slot, 62 to 67.
		/// </summary>
		public static string aF() {
			return Cache[62] ?? Load(62, 696, 2);
		}

		public static string af() {
			return Cache[63] ?? Load(63, 698, 2);
		}

		public static string aG() {
			return Cache[64] ?? Load(64, 700, 2);
		}

		public static string ag() {
			return Cache[65] ?? Load(65, 702, 2);
		}

		public static string aH() {
			return Cache[66] ?? Load(66, 704, 2);
		}

		public static string ah() {
			return Cache[67] ?? Load(67, 706, 2);
		}

		public static string aI() {
			// 13 bytes at 708 end at 720; ai() reads from 721.
			return Cache[68] ?? Load(68, 708, 13);
		}

		public static string ai() {
			return Cache[69] ?? Load(69, 721, 6);
		}

		public static string aJ() {
			return Cache[70] ?? Load(70, 727, 6);
		}

		public static string aj() {
			return Cache[71] ?? Load(71, 733, 15);
		}

		public static string aK() {
			return Cache[72] ?? Load(72, 748, 9);
		}

		public static string ak() {
			return Cache[73] ?? Load(73, 757, 7);
		}

		public static string aL() {
			return Cache[74] ?? Load(74, 764, 8);
		}

		public static string al() {
			return Cache[75] ?? Load(75, 772, 11);
		}

		public static string aM() {
			// 6 bytes at 783 end at 788; am() reads 4 bytes from 789, so aN() starts at 793.
			return Cache[76] ?? Load(76, 783, 6);
		}

		public static string am() {
			return Cache[77] ?? Load(77, 789, 4);
		}

		public static string aN() {
			return Cache[78] ?? Load(78, 793, 9);
		}

		public static string an() {
			return Cache[79] ?? Load(79, 802, 11);
		}

		public static string aO() {
			return Cache[80] ?? Load(80, 813, 7);
		}

		public static string ao() {
			return Cache[81] ?? Load(81, 820, 13);
		}

		public static string aP() {
			return Cache[82] ?? Load(82, 833, 6);
		}

		public static string ap() {
			return Cache[83] ?? Load(83, 839, 6);
		}

		public static string aQ() {
			return Cache[84] ?? Load(84, 845, 6);
		}

		public static string aq() {
			return Cache[85] ?? Load(85, 851, 8);
		}

		public static string aR() {
			return Cache[86] ?? Load(86, 859, 9);
		}

		public static string ar() {
			return Cache[87] ?? Load(87, 868, 8);
		}

		public static string aS() {
			return Cache[88] ?? Load(88, 876, 11);
		}

		/// <summary>
		/// The @ prefix lets the keyword as serve as a method name, and callers write
		/// StringTable.@as(). It reads 36 bytes from 887 to 922, and aT() starts at 923.
		/// </summary>
		public static string @as() {
			return Cache[89] ?? Load(89, 887, 36);
		}

		public static string aT() {
			return Cache[90] ?? Load(90, 923, 43);
		}

		public static string at() {
			// 72 bytes from 966 to 1037; aU() starts at 1038.
			return Cache[91] ?? Load(91, 966, 72);
		}

		public static string aU() {
			return Cache[92] ?? Load(92, 1038, 48);
		}

		public static string au() {
			return Cache[93] ?? Load(93, 1086, 41);
		}

		public static string aV() {
			// 49 bytes from 1127 end at 1175, and av() starts at 1176.
			return Cache[94] ?? Load(94, 1127, 49);
		}

		public static string av() {
			return Cache[95] ?? Load(95, 1176, 13);
		}

		public static string aW() {
			return Cache[96] ?? Load(96, 1189, 6);
		}

		public static string aw() {
			return Cache[97] ?? Load(97, 1195, 8);
		}

		public static string aX() {
			return Cache[98] ?? Load(98, 1203, 15);
		}

		public static string ax() {
			return Cache[99] ?? Load(99, 1218, 7);
		}

		public static string aY() {
			// 14 bytes at 1225 run to 1238; ay() starts at 1239.
			return Cache[100] ?? Load(100, 1225, 14);
		}

		public static string ay() {
			return Cache[101] ?? Load(101, 1239, 11);
		}

		public static string aZ() {
			return Cache[102] ?? Load(102, 1250, 17);
		}

		public static string az() {
			return Cache[103] ?? Load(103, 1267, 7);
		}

		/// <summary>
		/// With index 104, Cache needs at least 105 elements for this accessor. A shorter array
		/// throws IndexOutOfRangeException on the lookup, before Load runs.
		/// </summary>
		public static string BA() {
			return Cache[104] ?? Load(104, 1274, 9);
		}

		public static string Ba() {
			return Cache[105] ?? Load(105, 1283, 7);
		}

		public static string BB() {
			return Cache[106] ?? Load(106, 1290, 12);
		}

		public static string Bb() {
			return Cache[107] ?? Load(107, 1302, 13);
		}

		public static string BC() {
			return Cache[108] ?? Load(108, 1315, 15);
		}

		public static string Bc() {
			return Cache[109] ?? Load(109, 1330, 16);
		}

		public static string BD() {
			return Cache[110] ?? Load(110, 1346, 18);
		}

		public static string Bd() {
			return Cache[111] ?? Load(111, 1364, 21);
		}

		public static string BE() {
			// 30 bytes from 1385 to 1414; Be() starts at 1415.
			return Cache[112] ?? Load(112, 1385, 30);
		}

		public static string Be() {
			return Cache[113] ?? Load(113, 1415, 24);
		}

		public static string BF() {
			return Cache[114] ?? Load(114, 1439, 30);
		}

		public static string Bf() {
			return Cache[115] ?? Load(115, 1469, 29);
		}

		public static string BG() {
			return Cache[116] ?? Load(116, 1498, 12);
		}

		public static string Bg() {
			return Cache[117] ?? Load(117, 1510, 12);
		}

		public static string BH() {
			// 16 bytes at 1522 end at 1537; Bh() reads from 1538.
			return Cache[118] ?? Load(118, 1522, 16);
		}

		public static string Bh() {
			return Cache[119] ?? Load(119, 1538, 15);
		}

		public static string BI() {
			return Cache[120] ?? Load(120, 1553, 22);
		}

		public static string Bi() {
			return Cache[121] ?? Load(121, 1575, 17);
		}

		public static string BJ() {
			return Cache[122] ?? Load(122, 1592, 21);
		}

		public static string Bj() {
			return Cache[123] ?? Load(123, 1613, 12);
		}

		public static string BK() {
			return Cache[124] ?? Load(124, 1625, 9);
		}

		public static string Bk() {
			return Cache[125] ?? Load(125, 1634, 10);
		}

		public static string BL() {
			return Cache[126] ?? Load(126, 1644, 15);
		}

		public static string Bl() {
			return Cache[127] ?? Load(127, 1659, 10);
		}

		public static string BM() {
			return Cache[128] ?? Load(128, 1669, 10);
		}

		public static string Bm() {
			return Cache[129] ?? Load(129, 1679, 13);
		}

		public static string BN() {
			return Cache[130] ?? Load(130, 1692, 9);
		}

		public static string Bn() {
			return Cache[131] ?? Load(131, 1701, 12);
		}

		public static string BO() {
			return Cache[132] ?? Load(132, 1713, 11);
		}

		public static string Bo() {
			// 24 bytes from 1724 to 1747; BP() starts at 1748.
			return Cache[133] ?? Load(133, 1724, 24);
		}

		public static string BP() {
			return Cache[134] ?? Load(134, 1748, 12);
		}

		public static string Bp() {
			return Cache[135] ?? Load(135, 1760, 22);
		}

		public static string BQ() {
			return Cache[136] ?? Load(136, 1782, 18);
		}

		public static string Bq() {
			return Cache[137] ?? Load(137, 1800, 12);
		}

		public static string BR() {
			return Cache[138] ?? Load(138, 1812, 6);
		}

		public static string Br() {
			return Cache[139] ?? Load(139, 1818, 7);
		}

		public static string BS() {
			return Cache[140] ?? Load(140, 1825, 18);
		}

		public static string Bs() {
			return Cache[141] ?? Load(141, 1843, 10);
		}

		public static string BT() {
			return Cache[142] ?? Load(142, 1853, 16);
		}

		public static string Bt() {
			return Cache[143] ?? Load(143, 1869, 8);
		}

		public static string BU() {
			// Three bytes at 1877 to 1879; Bu() begins at 1880.
			return Cache[144] ?? Load(144, 1877, 3);
		}

		public static string Bu() {
			return Cache[145] ?? Load(145, 1880, 9);
		}

		public static string BV() {
			return Cache[146] ?? Load(146, 1889, 12);
		}

		public static string Bv() {
			return Cache[147] ?? Load(147, 1901, 11);
		}

		public static string BW() {
			// 12 bytes at 1912 end at 1923, so Bw() starts at 1924.
			return Cache[148] ?? Load(148, 1912, 12);
		}

		public static string Bw() {
			return Cache[149] ?? Load(149, 1924, 13);
		}

		public static string BX() {
			return Cache[150] ?? Load(150, 1937, 11);
		}

		public static string Bx() {
			return Cache[151] ?? Load(151, 1948, 11);
		}

		public static string BY() {
			return Cache[152] ?? Load(152, 1959, 13);
		}

		public static string By() {
			return Cache[153] ?? Load(153, 1972, 19);
		}

		public static string BZ() {
			return Cache[154] ?? Load(154, 1991, 16);
		}

		public static string Bz() {
			return Cache[155] ?? Load(155, 2007, 19);
		}

		public static string bA() {
			return Cache[156] ?? Load(156, 2026, 18);
		}

		public static string ba() {
			return Cache[157] ?? Load(157, 2044, 18);
		}

		public static string bB() {
			return Cache[158] ?? Load(158, 2062, 18);
		}

		public static string bb() {
			return Cache[159] ?? Load(159, 2080, 15);
		}

		public static string bC() {
			return Cache[160] ?? Load(160, 2095, 12);
		}

		public static string bc() {
			return Cache[161] ?? Load(161, 2107, 12);
		}

		public static string bD() {
			return Cache[162] ?? Load(162, 2119, 12);
		}

		public static string bd() {
			return Cache[163] ?? Load(163, 2131, 15);
		}

		public static string bE() {
			return Cache[164] ?? Load(164, 2146, 19);
		}

		public static string be() {
			// 6 bytes from 2165 to 2170; bF() reads from 2171.
			return Cache[165] ?? Load(165, 2165, 6);
		}

		public static string bF() {
			return Cache[166] ?? Load(166, 2171, 16);
		}

		public static string bf() {
			return Cache[167] ?? Load(167, 2187, 6);
		}

		public static string bG() {
			return Cache[168] ?? Load(168, 2193, 6);
		}

		public static string bg() {
			return Cache[169] ?? Load(169, 2199, 6);
		}

		public static string bH() {
			return Cache[170] ?? Load(170, 2205, 8);
		}

		public static string bh() {
			// bh and bI read four bytes each, at 2213 and 2217, so bi() starts at 2221.
			return Cache[171] ?? Load(171, 2213, 4);
		}

		public static string bI() {
			return Cache[172] ?? Load(172, 2217, 4);
		}

		public static string bi() {
			return Cache[173] ?? Load(173, 2221, 16);
		}

		public static string bJ() {
			return Cache[174] ?? Load(174, 2237, 15);
		}

		public static string bj() {
			return Cache[175] ?? Load(175, 2252, 15);
		}

		public static string bK() {
			return Cache[176] ?? Load(176, 2267, 21);
		}

		public static string bk() {
			return Cache[177] ?? Load(177, 2288, 20);
		}

		public static string bL() {
			// 24 bytes from 2308 end at 2331; bl() starts at 2332.
			return Cache[178] ?? Load(178, 2308, 24);
		}

		public static string bl() {
			return Cache[179] ?? Load(179, 2332, 19);
		}

		public static string bM() {
			return Cache[180] ?? Load(180, 2351, 11);
		}

		public static string bm() {
			return Cache[181] ?? Load(181, 2362, 12);
		}

		public static string bN() {
			return Cache[182] ?? Load(182, 2374, 12);
		}

		public static string bn() {
			return Cache[183] ?? Load(183, 2386, 21);
		}

		public static string bO() {
			return Cache[184] ?? Load(184, 2407, 16);
		}

		public static string bo() {
			return Cache[185] ?? Load(185, 2423, 15);
		}

		public static string bP() {
			return Cache[186] ?? Load(186, 2438, 13);
		}

		public static string bp() {
			return Cache[187] ?? Load(187, 2451, 12);
		}

		public static string bQ() {
			return Cache[188] ?? Load(188, 2463, 6);
		}

		public static string bq() {
			return Cache[189] ?? Load(189, 2469, 7);
		}

		public static string bR() {
			// 6 bytes at 2476 end at 2481; br() reads from 2482.
			return Cache[190] ?? Load(190, 2476, 6);
		}

		public static string br() {
			return Cache[191] ?? Load(191, 2482, 13);
		}

		public static string bS() {
			return Cache[192] ?? Load(192, 2495, 10);
		}

		public static string bs() {
			return Cache[193] ?? Load(193, 2505, 10);
		}

		public static string bT() {
			return Cache[194] ?? Load(194, 2515, 16);
		}

		public static string bt() {
			return Cache[195] ?? Load(195, 2531, 12);
		}

		public static string bU() {
			return Cache[196] ?? Load(196, 2543, 19);
		}

		public static string bu() {
			return Cache[197] ?? Load(197, 2562, 24);
		}

		public static string bV() {
			return Cache[198] ?? Load(198, 2586, 20);
		}

		public static string bv() {
			return Cache[199] ?? Load(199, 2606, 18);
		}

		public static string bW() {
			// 17 bytes at 2624 run to 2640; bw() starts at 2641.
			return Cache[200] ?? Load(200, 2624, 17);
		}

		public static string bw() {
			return Cache[201] ?? Load(201, 2641, 9);
		}

		public static string bX() {
			return Cache[202] ?? Load(202, 2650, 12);
		}

		public static string bx() {
			return Cache[203] ?? Load(203, 2662, 12);
		}

		public static string bY() {
			return Cache[204] ?? Load(204, 2674, 24);
		}

		public static string by() {
			return Cache[205] ?? Load(205, 2698, 16);
		}

		public static string bZ() {
			return Cache[206] ?? Load(206, 2714, 16);
		}

		public static string bz() {
			return Cache[207] ?? Load(207, 2730, 17);
		}

		/// <summary>
		/// Index 208 requires Cache to hold at least 209 elements before this accessor is called.
		/// </summary>
		public static string CA() {
			return Cache[208] ?? Load(208, 2747, 11);
		}

		public static string Ca() {
			return Cache[209] ?? Load(209, 2758, 9);
		}

		public static string CB() {
			return Cache[210] ?? Load(210, 2767, 6);
		}

		public static string Cb() {
			return Cache[211] ?? Load(211, 2773, 21);
		}

		public static string CC() {
			return Cache[212] ?? Load(212, 2794, 7);
		}

		public static string Cc() {
			return Cache[213] ?? Load(213, 2801, 6);
		}

		public static string CD() {
			return Cache[214] ?? Load(214, 2807, 7);
		}

		public static string Cd() {
			return Cache[215] ?? Load(215, 2814, 13);
		}

		public static string CE() {
			// 15 bytes from 2827 to 2841; Ce() starts at 2842.
			return Cache[216] ?? Load(216, 2827, 15);
		}

		public static string Ce() {
			return Cache[217] ?? Load(217, 2842, 14);
		}

		public static string CF() {
			return Cache[218] ?? Load(218, 2856, 21);
		}

		public static string Cf() {
			return Cache[219] ?? Load(219, 2877, 20);
		}

		public static string CG() {
			return Cache[220] ?? Load(220, 2897, 20);
		}

		public static string Cg() {
			return Cache[221] ?? Load(221, 2917, 18);
		}

		public static string CH() {
			return Cache[222] ?? Load(222, 2935, 15);
		}

		public static string Ch() {
			return Cache[223] ?? Load(223, 2950, 12);
		}

		public static string CI() {
			return Cache[224] ?? Load(224, 2962, 11);
		}

		public static string Ci() {
			return Cache[225] ?? Load(225, 2973, 12);
		}

		public static string CJ() {
			return Cache[226] ?? Load(226, 2985, 12);
		}

		public static string Cj() {
			return Cache[227] ?? Load(227, 2997, 14);
		}

		public static string CK() {
			return Cache[228] ?? Load(228, 3011, 12);
		}

		public static string Ck() {
			return Cache[229] ?? Load(229, 3023, 15);
		}

		public static string CL() {
			// 87 bytes from 3038 give a string of at most 87 characters, fewer if any character
			// needs several bytes. Cl() starts at 3125.
			return Cache[230] ?? Load(230, 3038, 87);
		}

		public static string Cl() {
			return Cache[231] ?? Load(231, 3125, 75);
		}

		public static string CM() {
			// 126 bytes from 3200 to 3325; Cm() starts at 3326. The decoded string is built once
			// and then returned by reference on later calls.
			return Cache[232] ?? Load(232, 3200, 126);
		}

		public static string Cm() {
			return Cache[233] ?? Load(233, 3326, 92);
		}

		public static string CN() {
			return Cache[234] ?? Load(234, 3418, 86);
		}

		public static string Cn() {
			return Cache[235] ?? Load(235, 3504, 80);
		}

		public static string CO() {
			return Cache[236] ?? Load(236, 3584, 14);
		}

		public static string Co() {
			return Cache[237] ?? Load(237, 3598, 18);
		}

		public static string CP() {
			// CP reads 17 bytes from 3616, and Cp reads 39 from 3633 = 3616 + 17; CQ then begins
			// at 3672.
			return Cache[238] ?? Load(238, 3616, 17);
		}

		public static string Cp() {
			return Cache[239] ?? Load(239, 3633, 39);
		}

		public static string CQ() {
			return Cache[240] ?? Load(240, 3672, 22);
		}

		public static string Cq() {
			return Cache[241] ?? Load(241, 3694, 23);
		}

		public static string CR() {
			return Cache[242] ?? Load(242, 3717, 29);
		}

		public static string Cr() {
			return Cache[243] ?? Load(243, 3746, 18);
		}

		public static string CS() {
			return Cache[244] ?? Load(244, 3764, 78);
		}

		public static string Cs() {
			return Cache[245] ?? Load(245, 3842, 68);
		}

		public static string CT() {
			// 111 bytes from 3910 end at 4020; Ct() starts at 4021.
			return Cache[246] ?? Load(246, 3910, 111);
		}

		public static string Ct() {
			return Cache[247] ?? Load(247, 4021, 90);
		}

		public static string CU() {
			return Cache[248] ?? Load(248, 4111, 99);
		}

		public static string Cu() {
			return Cache[249] ?? Load(249, 4210, 80);
		}

		public static string CV() {
			return Cache[250] ?? Load(250, 4290, 10);
		}

		public static string Cv() {
			return Cache[251] ?? Load(251, 4300, 6);
		}

		public static string CW() {
			// 5 bytes at 4306 end at 4310; Cw() reads from 4311.
			return Cache[252] ?? Load(252, 4306, 5);
		}

		public static string Cw() {
			return Cache[253] ?? Load(253, 4311, 6);
		}

		public static string CX() {
			return Cache[254] ?? Load(254, 4317, 8);
		}

		public static string Cx() {
			return Cache[255] ?? Load(255, 4325, 9);
		}

		public static string CY() {
			return Cache[256] ?? Load(256, 4334, 7);
		}

		public static string Cy() {
			return Cache[257] ?? Load(257, 4341, 9);
		}

		public static string CZ() {
			return Cache[258] ?? Load(258, 4350, 6);
		}

		public static string Cz() {
			return Cache[259] ?? Load(259, 4356, 4);
		}

		public static string cA() {
			return Cache[260] ?? Load(260, 4360, 6);
		}

		public static string ca() {
			return Cache[261] ?? Load(261, 4366, 10);
		}

		public static string cB() {
			return Cache[262] ?? Load(262, 4376, 8);
		}

		public static string cb() {
			return Cache[263] ?? Load(263, 4384, 6);
		}

		public static string cC() {
			// 18 bytes at 4390 run to 4407; cc() starts at 4408.
			return Cache[264] ?? Load(264, 4390, 18);
		}

		public static string cc() {
			return Cache[265] ?? Load(265, 4408, 24);
		}

		public static string cD() {
			return Cache[266] ?? Load(266, 4432, 29);
		}

		public static string cd() {
			return Cache[267] ?? Load(267, 4461, 39);
		}

		public static string cE() {
			return Cache[268] ?? Load(268, 4500, 26);
		}

		public static string ce() {
			return Cache[269] ?? Load(269, 4526, 31);
		}

		public static string cF() {
			return Cache[270] ?? Load(270, 4557, 29);
		}

		public static string cf() {
			return Cache[271] ?? Load(271, 4586, 14);
		}

		public static string cG() {
			return Cache[272] ?? Load(272, 4600, 6);
		}

		public static string cg() {
			return Cache[273] ?? Load(273, 4606, 5);
		}

		public static string cH() {
			return Cache[274] ?? Load(274, 4611, 6);
		}

		public static string ch() {
			// Three bytes at 4617 to 4619; cI() begins at 4620.
			return Cache[275] ?? Load(275, 4617, 3);
		}

		public static string cI() {
			return Cache[276] ?? Load(276, 4620, 7);
		}

		public static string ci() {
			return Cache[277] ?? Load(277, 4627, 5);
		}

		public static string cJ() {
			return Cache[278] ?? Load(278, 4632, 17);
		}

		public static string cj() {
			return Cache[279] ?? Load(279, 4649, 6);
		}

		public static string cK() {
			return Cache[280] ?? Load(280, 4655, 5);
		}

		public static string ck() {
			return Cache[281] ?? Load(281, 4660, 4);
		}

		public static string cL() {
			return Cache[282] ?? Load(282, 4664, 16);
		}

		public static string cl() {
			return Cache[283] ?? Load(283, 4680, 6);
		}

		public static string cM() {
			return Cache[284] ?? Load(284, 4686, 7);
		}

		public static string cm() {
			return Cache[285] ?? Load(285, 4693, 6);
		}

		public static string cN() {
			return Cache[286] ?? Load(286, 4699, 8);
		}

		public static string cn() {
			return Cache[287] ?? Load(287, 4707, 9);
		}

		public static string cO() {
			return Cache[288] ?? Load(288, 4716, 12);
		}

		public static string co() {
			return Cache[289] ?? Load(289, 4728, 21);
		}

		public static string cP() {
			// 12 bytes at 4749 end at 4760; cp() starts at 4761.
			return Cache[290] ?? Load(290, 4749, 12);
		}

		public static string cp() {
			return Cache[291] ?? Load(291, 4761, 24);
		}

		public static string cQ() {
			return Cache[292] ?? Load(292, 4785, 12);
		}

		public static string cq() {
			return Cache[293] ?? Load(293, 4797, 19);
		}

		public static string cR() {
			return Cache[294] ?? Load(294, 4816, 13);
		}

		public static string cr() {
			return Cache[295] ?? Load(295, 4829, 11);
		}

		public static string cS() {
			return Cache[296] ?? Load(296, 4840, 6);
		}

		public static string cs() {
			return Cache[297] ?? Load(297, 4846, 6);
		}

		public static string cT() {
			return Cache[298] ?? Load(298, 4852, 12);
		}

		public static string ct() {
			return Cache[299] ?? Load(299, 4864, 11);
		}

		public static string cU() {
			// 8 bytes at 4875 run to 4882; cu() starts at 4883.
			return Cache[300] ?? Load(300, 4875, 8);
		}

		public static string cu() {
			return Cache[301] ?? Load(301, 4883, 8);
		}

		public static string cV() {
			return Cache[302] ?? Load(302, 4891, 11);
		}

		public static string cv() {
			return Cache[303] ?? Load(303, 4902, 6);
		}

		public static string cW() {
			return Cache[304] ?? Load(304, 4908, 6);
		}

		public static string cw() {
			return Cache[305] ?? Load(305, 4914, 12);
		}

		public static string cX() {
			return Cache[306] ?? Load(306, 4926, 11);
		}

		public static string cx() {
			return Cache[307] ?? Load(307, 4937, 8);
		}

		public static string cY() {
			return Cache[308] ?? Load(308, 4945, 8);
		}

		public static string cy() {
			return Cache[309] ?? Load(309, 4953, 15);
		}

		public static string cZ() {
			// 43 bytes from 4968 end at 5010; cz() starts at 5011.
			return Cache[310] ?? Load(310, 4968, 43);
		}

		public static string cz() {
			return Cache[311] ?? Load(311, 5011, 31);
		}

		public static string DA() {
			// 55 bytes from 5042 to 5096; Da() starts at 5097.
			return Cache[312] ?? Load(312, 5042, 55);
		}

		public static string Da() {
			return Cache[313] ?? Load(313, 5097, 32);
		}

		public static string DB() {
			return Cache[314] ?? Load(314, 5129, 39);
		}

		public static string Db() {
			return Cache[315] ?? Load(315, 5168, 39);
		}

		public static string DC() {
			return Cache[316] ?? Load(316, 5207, 15);
		}

		public static string Dc() {
			return Cache[317] ?? Load(317, 5222, 39);
		}

		public static string DD() {
			return Cache[318] ?? Load(318, 5261, 41);
		}

		public static string Dd() {
			// 72 bytes from 5302 to 5373; DE() starts at 5374.
			return Cache[319] ?? Load(319, 5302, 72);
		}

		public static string DE() {
			return Cache[320] ?? Load(320, 5374, 41);
		}

		public static string De() {
			return Cache[321] ?? Load(321, 5415, 38);
		}

		public static string DF() {
			return Cache[322] ?? Load(322, 5453, 48);
		}

		public static string Df() {
			return Cache[323] ?? Load(323, 5501, 15);
		}

		public static string DG() {
			return Cache[324] ?? Load(324, 5516, 23);
		}

		public static string Dg() {
			return Cache[325] ?? Load(325, 5539, 21);
		}

		public static string DH() {
			// 31 bytes at 5560 end at 5590; Dh() reads from 5591.
			return Cache[326] ?? Load(326, 5560, 31);
		}

		public static string Dh() {
			return Cache[327] ?? Load(327, 5591, 22);
		}

		public static string DI() {
			return Cache[328] ?? Load(328, 5613, 21);
		}

		public static string Di() {
			return Cache[329] ?? Load(329, 5634, 23);
		}

		public static string DJ() {
			return Cache[330] ?? Load(330, 5657, 15);
		}

		public static string Dj() {
			return Cache[331] ?? Load(331, 5672, 39);
		}

		public static string DK() {
			return Cache[332] ?? Load(332, 5711, 33);
		}

		public static string Dk() {
			// 69 bytes from 5744 to 5812; DL() starts at 5813.
			return Cache[333] ?? Load(333, 5744, 69);
		}

		public static string DL() {
			return Cache[334] ?? Load(334, 5813, 46);
		}

		public static string Dl() {
			return Cache[335] ?? Load(335, 5859, 41);
		}

		public static string DM() {
			return Cache[336] ?? Load(336, 5900, 46);
		}

		public static string Dm() {
			return Cache[337] ?? Load(337, 5946, 16);
		}

		public static string DN() {
			return Cache[338] ?? Load(338, 5962, 6);
		}

		public static string Dn() {
			return Cache[339] ?? Load(339, 5968, 5);
		}

		public static string DO() {
			// 12 bytes at 5973 run to 5984; Do() starts at 5985.
			return Cache[340] ?? Load(340, 5973, 12);
		}

		public static string Do() {
			return Cache[341] ?? Load(341, 5985, 6);
		}

		public static string DP() {
			return Cache[342] ?? Load(342, 5991, 5);
		}

		public static string Dp() {
			return Cache[343] ?? Load(343, 5996, 5);
		}

		public static string DQ() {
			return Cache[344] ?? Load(344, 6001, 18);
		}

		public static string Dq() {
			return Cache[345] ?? Load(345, 6019, 21);
		}

		public static string DR() {
			return Cache[346] ?? Load(346, 6040, 19);
		}

		public static string Dr() {
			// 36 bytes from 6059 end at 6094; DS() starts at 6095.
			return Cache[347] ?? Load(347, 6059, 36);
		}

		public static string DS() {
			return Cache[348] ?? Load(348, 6095, 25);
		}

		public static string Ds() {
			return Cache[349] ?? Load(349, 6120, 21);
		}

		public static string DT() {
			return Cache[350] ?? Load(350, 6141, 22);
		}

		public static string Dt() {
			return Cache[351] ?? Load(351, 6163, 19);
		}

		public static string DU() {
			return Cache[352] ?? Load(352, 6182, 15);
		}

		public static string Du() {
			return Cache[353] ?? Load(353, 6197, 12);
		}

		public static string DV() {
			return Cache[354] ?? Load(354, 6209, 18);
		}

		public static string Dv() {
			return Cache[355] ?? Load(355, 6227, 18);
		}

		public static string DW() {
			// 19 bytes at 6245 end at 6263; Dw() reads from 6264.
			return Cache[356] ?? Load(356, 6245, 19);
		}

		public static string Dw() {
			return Cache[357] ?? Load(357, 6264, 12);
		}

		public static string DX() {
			return Cache[358] ?? Load(358, 6276, 18);
		}

		public static string Dx() {
			return Cache[359] ?? Load(359, 6294, 21);
		}

		public static string DY() {
			return Cache[360] ?? Load(360, 6315, 21);
		}

		public static string Dy() {
			return Cache[361] ?? Load(361, 6336, 33);
		}

		public static string DZ() {
			return Cache[362] ?? Load(362, 6369, 24);
		}

		public static string Dz() {
			return Cache[363] ?? Load(363, 6393, 22);
		}

		public static string dA() {
			// dA and da each read 18 bytes, from 6415 and 6433 = 6415 + 18, so dB() starts at
			// 6451.
			return Cache[364] ?? Load(364, 6415, 18);
		}

		public static string da() {
			return Cache[365] ?? Load(365, 6433, 18);
		}

		public static string dB() {
			return Cache[366] ?? Load(366, 6451, 12);
		}

		public static string db() {
			return Cache[367] ?? Load(367, 6463, 15);
		}

		public static string dC() {
			// 27 bytes from 6478 to 6504; dc() starts at 6505.
			return Cache[368] ?? Load(368, 6478, 27);
		}

		public static string dc() {
			return Cache[369] ?? Load(369, 6505, 14);
		}

		public static string dD() {
			return Cache[370] ?? Load(370, 6519, 14);
		}

		public static string dd() {
			return Cache[371] ?? Load(371, 6533, 10);
		}

		public static string dE() {
			return Cache[372] ?? Load(372, 6543, 17);
		}

		public static string de() {
			return Cache[373] ?? Load(373, 6560, 18);
		}

		public static string dF() {
			return Cache[374] ?? Load(374, 6578, 18);
		}

		/// <summary>
		/// Slot 375 reads bytes 6596 to 6634. This accessor needs Cache to have at least 376
		/// elements and Data at least 6635 bytes.
		/// </summary>
		public static string df() {
			// If Data is shorter than 6635 bytes, GetString throws here and nothing is cached, so
			// every later call of df() throws the same way.
			return Cache[375] ?? Load(375, 6596, 39);
		}
	}
}
