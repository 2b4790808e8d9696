/*
 * Builds a case-insensitive table from text names to IDisplayable values once, in the static
 * constructor, along with a separate array of twelve names. Many names act as aliases of one
 * value. The keys come from TextTables.wfg, and because the comparer ignores ordinal case, names
 * that differ only in letter case are the same key. The table is filled in a local and assigned to
 * displayByName only after every Add has succeeded.
 */
using System;
using System.Collections.Generic;

internal static class LookupTables
{
	private static readonly Dictionary<string, IDisplayable> displayByName;

	private static readonly string[] knownNames;

	static LookupTables()
	{
		// Add throws ArgumentException on a key already present under this comparer, which would
		// make the type initializer fail and every later use of LookupTables throw
		// TypeInitializationException.
		Dictionary<string, IDisplayable> dictionary = new Dictionary<string, IDisplayable>(StringComparer.OrdinalIgnoreCase);
		// Five names map to KindNone.ruo and one to KindNone.rus.
		dictionary.Add(TextTables.wfg(760416439), (IDisplayable)KindNone.ruo);
		dictionary.Add(TextTables.wfg(854787379), (IDisplayable)KindNone.ruo);
		dictionary.Add(TextTables.wfg(547623832), (IDisplayable)KindNone.ruo);
		dictionary.Add(TextTables.wfg(1996482603), (IDisplayable)KindNone.ruo);
		dictionary.Add(TextTables.wfg(37288148), (IDisplayable)KindNone.ruo);
		dictionary.Add(TextTables.wfg(1013051148), (IDisplayable)KindNone.rus);
		// CertificateType.uyg has one name and uyf three.
		dictionary.Add(TextTables.wfg(1646214425), (IDisplayable)CertificateType.uyg);
		dictionary.Add(TextTables.wfg(1437541589), (IDisplayable)CertificateType.uyf);
		dictionary.Add(TextTables.wfg(2101816251), (IDisplayable)CertificateType.uyf);
		dictionary.Add(TextTables.wfg(1633689975), (IDisplayable)CertificateType.uyf);
		// Four aliases of KdfType.pgp, then two each for LocalizedLabel.Primary and KindAlt.zyi.
		dictionary.Add(TextTables.wfg(933158122), (IDisplayable)KdfType.pgp);
		dictionary.Add(TextTables.wfg(151227664), (IDisplayable)KdfType.pgp);
		dictionary.Add(TextTables.wfg(1434472845), (IDisplayable)KdfType.pgp);
		dictionary.Add(TextTables.wfg(1572660661), (IDisplayable)KdfType.pgp);
		dictionary.Add(TextTables.wfg(861504009), (IDisplayable)LocalizedLabel.Primary);
		dictionary.Add(TextTables.wfg(1334725092), (IDisplayable)LocalizedLabel.Primary);
		dictionary.Add(TextTables.wfg(1530598843), (IDisplayable)KindAlt.zyi);
		dictionary.Add(TextTables.wfg(1064533807), (IDisplayable)KindAlt.zyi);
		// CipherMode2 values: five names for afgf, four for afgg and one for afgh.
		dictionary.Add(TextTables.wfg(2119875728), (IDisplayable)CipherMode2.afgf);
		dictionary.Add(TextTables.wfg(1820911813), (IDisplayable)CipherMode2.afgf);
		dictionary.Add(TextTables.wfg(148078046), (IDisplayable)CipherMode2.afgf);
		dictionary.Add(TextTables.wfg(1129080288), (IDisplayable)CipherMode2.afgf);
		dictionary.Add(TextTables.wfg(1211881007), (IDisplayable)CipherMode2.afgf);
		dictionary.Add(TextTables.wfg(1767809304), (IDisplayable)CipherMode2.afgg);
		dictionary.Add(TextTables.wfg(2027240066), (IDisplayable)CipherMode2.afgg);
		dictionary.Add(TextTables.wfg(1064576646), (IDisplayable)CipherMode2.afgg);
		dictionary.Add(TextTables.wfg(1292383706), (IDisplayable)CipherMode2.afgg);
		dictionary.Add(TextTables.wfg(1480200953), (IDisplayable)CipherMode2.afgh);
		// HashAlgorithm, KindBinary and CompressionMethod values each have a single name.
		dictionary.Add(TextTables.wfg(921660258), (IDisplayable)HashAlgorithm.xrk);
		dictionary.Add(TextTables.wfg(967279719), (IDisplayable)HashAlgorithm.xrj);
		dictionary.Add(TextTables.wfg(259167409), (IDisplayable)KindBinary.wcy);
		dictionary.Add(TextTables.wfg(1924359545), (IDisplayable)KindBinary.wcv);
		dictionary.Add(TextTables.wfg(474193102), (IDisplayable)KindBinary.wcx);
		dictionary.Add(TextTables.wfg(1564844302), (IDisplayable)CompressionMethod.mwq);
		// ErrorCode.ajot and ajou have two names each.
		dictionary.Add(TextTables.wfg(1811142846), (IDisplayable)ErrorCode.ajot);
		dictionary.Add(TextTables.wfg(851269624), (IDisplayable)ErrorCode.ajot);
		dictionary.Add(TextTables.wfg(194592735), (IDisplayable)ErrorCode.ajou);
		dictionary.Add(TextTables.wfg(274575884), (IDisplayable)ErrorCode.ajou);
		// Pressure units: one name for Pascal, three for Kilopascal, two for PoundsPerSquareInch
		// and two for Bar.
		dictionary.Add(TextTables.wfg(1810585690), (IDisplayable)PressureUnit.Pascal);
		dictionary.Add(TextTables.wfg(751469309), (IDisplayable)PressureUnit.Kilopascal);
		dictionary.Add(TextTables.wfg(1469434495), (IDisplayable)PressureUnit.Kilopascal);
		dictionary.Add(TextTables.wfg(44452881), (IDisplayable)PressureUnit.Kilopascal);
		dictionary.Add(TextTables.wfg(1126755676), (IDisplayable)PressureUnit.PoundsPerSquareInch);
		dictionary.Add(TextTables.wfg(322331374), (IDisplayable)PressureUnit.PoundsPerSquareInch);
		dictionary.Add(TextTables.wfg(1928361789), (IDisplayable)PressureUnit.Bar);
		dictionary.Add(TextTables.wfg(1016331450), (IDisplayable)PressureUnit.Bar);
		// Speed units: three names for MetersPerSecond, six for KilometersPerHour, two for
		// MilesPerHour and one for Knots.
		dictionary.Add(TextTables.wfg(1263533689), (IDisplayable)SpeedUnit.MetersPerSecond);
		dictionary.Add(TextTables.wfg(302962535), (IDisplayable)SpeedUnit.MetersPerSecond);
		dictionary.Add(TextTables.wfg(64679581), (IDisplayable)SpeedUnit.MetersPerSecond);
		dictionary.Add(TextTables.wfg(1692952237), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(1470988632), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(2070723793), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(1702301888), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(408591967), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(356771535), (IDisplayable)SpeedUnit.KilometersPerHour);
		dictionary.Add(TextTables.wfg(1266372306), (IDisplayable)SpeedUnit.MilesPerHour);
		dictionary.Add(TextTables.wfg(2054548246), (IDisplayable)SpeedUnit.MilesPerHour);
		dictionary.Add(TextTables.wfg(1856077240), (IDisplayable)SpeedUnit.Knots);
		// Seven names all resolve to CipherSuiteKind.Standard.
		dictionary.Add(TextTables.wfg(1673250286), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(1771681640), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(2058255591), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(249730861), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(2121495185), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(480921581), (IDisplayable)CipherSuiteKind.Standard);
		dictionary.Add(TextTables.wfg(1361053747), (IDisplayable)CipherSuiteKind.Standard);
		// AuthMethod.lag has one name; KindBytes gives aaup one, aauq three and aaur two.
		dictionary.Add(TextTables.wfg(1016484071), (IDisplayable)AuthMethod.lag);
		dictionary.Add(TextTables.wfg(617193457), (IDisplayable)KindBytes.aaup);
		dictionary.Add(TextTables.wfg(1746589829), (IDisplayable)KindBytes.aauq);
		dictionary.Add(TextTables.wfg(85598648), (IDisplayable)KindBytes.aauq);
		dictionary.Add(TextTables.wfg(474539525), (IDisplayable)KindBytes.aauq);
		dictionary.Add(TextTables.wfg(949572008), (IDisplayable)KindBytes.aaur);
		dictionary.Add(TextTables.wfg(1362889210), (IDisplayable)KindBytes.aaur);
		// The four KindDate values and KindTime.ajbr have one name each.
		dictionary.Add(TextTables.wfg(1751363991), (IDisplayable)KindDate.aide);
		dictionary.Add(TextTables.wfg(77446696), (IDisplayable)KindDate.aidi);
		dictionary.Add(TextTables.wfg(38967568), (IDisplayable)KindDate.aidg);
		dictionary.Add(TextTables.wfg(754518523), (IDisplayable)KindDate.aidj);
		dictionary.Add(TextTables.wfg(1666936207), (IDisplayable)KindTime.ajbr);
		// KindFloat values appear in two separate runs, see here and sed below, with two names
		// each; insertion order has no effect on lookup.
		dictionary.Add(TextTables.wfg(1907862684), (IDisplayable)KindFloat.see);
		dictionary.Add(TextTables.wfg(21935159), (IDisplayable)KindFloat.see);
		// Eight names map to KindUnsigned.bbli and one to bblh.
		dictionary.Add(TextTables.wfg(835230386), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(108440876), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(64249324), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(920075998), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(2068491475), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(137525285), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(1385213337), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(1350500803), (IDisplayable)KindUnsigned.bbli);
		dictionary.Add(TextTables.wfg(353144510), (IDisplayable)KindUnsigned.bblh);
		dictionary.Add(TextTables.wfg(2125077147), (IDisplayable)KindFloat.sed);
		dictionary.Add(TextTables.wfg(1501442747), (IDisplayable)KindFloat.sed);
		// KindLong entries are interleaved with three aliases of ClientRole.alll. Overall ahjz
		// gets three names, ahkc two, ahkb one, ahka two and ahkf two.
		dictionary.Add(TextTables.wfg(413919105), (IDisplayable)KindLong.ahjz);
		dictionary.Add(TextTables.wfg(54820797), (IDisplayable)ClientRole.alll);
		dictionary.Add(TextTables.wfg(1160629286), (IDisplayable)ClientRole.alll);
		dictionary.Add(TextTables.wfg(1408372355), (IDisplayable)ClientRole.alll);
		dictionary.Add(TextTables.wfg(277499740), (IDisplayable)KindLong.ahkc);
		dictionary.Add(TextTables.wfg(1451861063), (IDisplayable)KindLong.ahjz);
		dictionary.Add(TextTables.wfg(1592325971), (IDisplayable)KindLong.ahjz);
		dictionary.Add(TextTables.wfg(482351422), (IDisplayable)KindLong.ahkc);
		dictionary.Add(TextTables.wfg(1921576758), (IDisplayable)KindLong.ahkb);
		dictionary.Add(TextTables.wfg(1453199391), (IDisplayable)KindLong.ahka);
		dictionary.Add(TextTables.wfg(1271565587), (IDisplayable)KindLong.ahka);
		dictionary.Add(TextTables.wfg(689237664), (IDisplayable)KindLong.ahkf);
		dictionary.Add(TextTables.wfg(244894027), (IDisplayable)KindLong.ahkf);
		// KindChar.rqe has one name and rqc two.
		dictionary.Add(TextTables.wfg(780962971), (IDisplayable)KindChar.rqe);
		dictionary.Add(TextTables.wfg(2134129823), (IDisplayable)KindChar.rqc);
		dictionary.Add(TextTables.wfg(114679167), (IDisplayable)KindChar.rqc);
		// KindGuid.afoq has one name, afor eleven and afos eight.
		dictionary.Add(TextTables.wfg(1847785089), (IDisplayable)KindGuid.afoq);
		dictionary.Add(TextTables.wfg(620955067), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(135436295), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(435356152), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(1975521241), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(680918112), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(1889297128), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(1048882251), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(896161168), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(746268153), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(1460305550), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(992719922), (IDisplayable)KindGuid.afor);
		dictionary.Add(TextTables.wfg(1609409813), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1338226418), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1187210470), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1361429145), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(2077028638), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1176571476), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1515602618), (IDisplayable)KindGuid.afos);
		dictionary.Add(TextTables.wfg(1481569114), (IDisplayable)KindGuid.afos);
		// EventSource values: amng one name, amnf two, amna six, amnb three and amnc four.
		dictionary.Add(TextTables.wfg(1475721823), (IDisplayable)EventSource.amng);
		dictionary.Add(TextTables.wfg(1939204455), (IDisplayable)EventSource.amnf);
		dictionary.Add(TextTables.wfg(258615871), (IDisplayable)EventSource.amnf);
		dictionary.Add(TextTables.wfg(138540571), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(1533496416), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(655186008), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(1021617554), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(806365237), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(1298181739), (IDisplayable)EventSource.amna);
		dictionary.Add(TextTables.wfg(1112620554), (IDisplayable)EventSource.amnb);
		dictionary.Add(TextTables.wfg(297518676), (IDisplayable)EventSource.amnb);
		dictionary.Add(TextTables.wfg(1373465578), (IDisplayable)EventSource.amnb);
		dictionary.Add(TextTables.wfg(1971142550), (IDisplayable)EventSource.amnc);
		dictionary.Add(TextTables.wfg(1283449144), (IDisplayable)EventSource.amnc);
		dictionary.Add(TextTables.wfg(846159842), (IDisplayable)EventSource.amnc);
		dictionary.Add(TextTables.wfg(132370536), (IDisplayable)EventSource.amnc);
		// Three names map to EasingCurve.Alpha, the last entries of the table.
		dictionary.Add(TextTables.wfg(1356281839), (IDisplayable)EasingCurve.Alpha);
		dictionary.Add(TextTables.wfg(751781582), (IDisplayable)EasingCurve.Alpha);
		dictionary.Add(TextTables.wfg(82591096), (IDisplayable)EasingCurve.Alpha);
		displayByName = dictionary;
		// knownNames is kept apart from the table: its twelve entries map to no value and stay in
		// the listed order.
		knownNames = new string[12]
		{
			TextTables.wfg(366965336),
			TextTables.wfg(1627551871),
			TextTables.wfg(237144695),
			TextTables.wfg(15026127),
			TextTables.wfg(1350674705),
			TextTables.wfg(1813017070),
			TextTables.wfg(970606597),
			TextTables.wfg(693938692),
			TextTables.wfg(188589430),
			TextTables.wfg(2077635510),
			TextTables.wfg(980834701),
			TextTables.wfg(978476966)
		};
	}
}
