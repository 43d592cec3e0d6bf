#pragma warning disable 1591

namespace FantaFormazione {

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {

		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			global::PCLStorage.Resource.String.ApplicationName = global::FantaFormazione.Resource.String.ApplicationName;
			global::PCLStorage.Resource.String.Hello = global::FantaFormazione.Resource.String.Hello;
			global::Xamarin.InAppBilling.Resource.String.library_name = global::FantaFormazione.Resource.String.library_name;
		}

		public partial class Attribute {

			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute() {
			}
		}

		public partial class Drawable {

			// aapt resource value: 0x7f020000
			public const int Add42 = 2130837504;

			// aapt resource value: 0x7f020001
			public const int ArrowLeftGreen42 = 2130837505;

			// aapt resource value: 0x7f020002
			public const int ArrowRightRed42 = 2130837506;

			// aapt resource value: 0x7f020003
			public const int Assist = 2130837507;

			// aapt resource value: 0x7f020004
			public const int atalanta = 2130837508;

			// aapt resource value: 0x7f020005
			public const int AutoGoal = 2130837509;

			// aapt resource value: 0x7f020006
			public const int BackupCloud42 = 2130837510;

			// aapt resource value: 0x7f020007
			public const int Benevento42 = 2130837511;

			// aapt resource value: 0x7f020008
			public const int bologna42 = 2130837512;

			// aapt resource value: 0x7f020009
			public const int cagliari = 2130837513;

			// aapt resource value: 0x7f02000a
			public const int Calculator42 = 2130837514;

			// aapt resource value: 0x7f02000b
			public const int CAP42 = 2130837515;

			// aapt resource value: 0x7f02000c
			public const int carpi42 = 2130837516;

			// aapt resource value: 0x7f02000d
			public const int catania = 2130837517;

			// aapt resource value: 0x7f02000e
			public const int cesena42 = 2130837518;

			// aapt resource value: 0x7f02000f
			public const int chievo = 2130837519;

			// aapt resource value: 0x7f020010
			public const int Computer = 2130837520;

			// aapt resource value: 0x7f020011
			public const int crotone42 = 2130837521;

			// aapt resource value: 0x7f020012
			public const int CustomButton = 2130837522;

			// aapt resource value: 0x7f020013
			public const int Delete42 = 2130837523;

			// aapt resource value: 0x7f020014
			public const int edit42 = 2130837524;

			// aapt resource value: 0x7f020015
			public const int empoli42 = 2130837525;

			// aapt resource value: 0x7f020016
			public const int empty = 2130837526;

			// aapt resource value: 0x7f020017
			public const int FantaFormazLogo64_round = 2130837527;

			// aapt resource value: 0x7f020018
			public const int FantaFormazLogo64PRO_round = 2130837528;

			// aapt resource value: 0x7f020019
			public const int FantaFormazLogoPNG_800 = 2130837529;

			// aapt resource value: 0x7f02001a
			public const int fiorentina = 2130837530;

			// aapt resource value: 0x7f02001b
			public const int frosinone42 = 2130837531;

			// aapt resource value: 0x7f02001c
			public const int genoa = 2130837532;

			// aapt resource value: 0x7f02001d
			public const int GetInfoWeb42 = 2130837533;

			// aapt resource value: 0x7f02001e
			public const int Gmail42 = 2130837534;

			// aapt resource value: 0x7f02001f
			public const int Goal = 2130837535;

			// aapt resource value: 0x7f020020
			public const int GoalSubito = 2130837536;

			// aapt resource value: 0x7f020021
			public const int Help42 = 2130837537;

			// aapt resource value: 0x7f020022
			public const int Icon = 2130837538;

			// aapt resource value: 0x7f020023
			public const int Injured16 = 2130837539;

			// aapt resource value: 0x7f020024
			public const int inter = 2130837540;

			// aapt resource value: 0x7f020025
			public const int juventus = 2130837541;

			// aapt resource value: 0x7f020026
			public const int lazie = 2130837542;

			// aapt resource value: 0x7f020027
			public const int livorno = 2130837543;

			// aapt resource value: 0x7f020028
			public const int milan = 2130837544;

			// aapt resource value: 0x7f020029
			public const int napoli = 2130837545;

			// aapt resource value: 0x7f02002a
			public const int palermo42 = 2130837546;

			// aapt resource value: 0x7f02002b
			public const int parma = 2130837547;

			// aapt resource value: 0x7f02002c
			public const int pescara42 = 2130837548;

			// aapt resource value: 0x7f02002d
			public const int Question16 = 2130837549;

			// aapt resource value: 0x7f02002e
			public const int RedCard16 = 2130837550;

			// aapt resource value: 0x7f02002f
			public const int refresh = 2130837551;

			// aapt resource value: 0x7f020030
			public const int RigoreFatto24 = 2130837552;

			// aapt resource value: 0x7f020031
			public const int RigoreParato24 = 2130837553;

			// aapt resource value: 0x7f020032
			public const int RigoreSbag24 = 2130837554;

			// aapt resource value: 0x7f020033
			public const int RigoreSubito24 = 2130837555;

			// aapt resource value: 0x7f020034
			public const int roma = 2130837556;

			// aapt resource value: 0x7f020035
			public const int rounded_A = 2130837557;

			// aapt resource value: 0x7f020036
			public const int rounded_C = 2130837558;

			// aapt resource value: 0x7f020037
			public const int rounded_D = 2130837559;

			// aapt resource value: 0x7f020038
			public const int rounded_def = 2130837560;

			// aapt resource value: 0x7f020039
			public const int rounded_P = 2130837561;

			// aapt resource value: 0x7f02003a
			public const int sampdoria = 2130837562;

			// aapt resource value: 0x7f02003b
			public const int sassuolo = 2130837563;

			// aapt resource value: 0x7f02003c
			public const int Save42azure = 2130837564;

			// aapt resource value: 0x7f02003d
			public const int Setting42 = 2130837565;

			// aapt resource value: 0x7f02003e
			public const int sfondoinfomatch = 2130837566;

			// aapt resource value: 0x7f02003f
			public const int SoccerField42 = 2130837567;

			// aapt resource value: 0x7f020040
			public const int SoccerPlayer42Free = 2130837568;

			// aapt resource value: 0x7f020041
			public const int Spal42 = 2130837569;

			// aapt resource value: 0x7f020042
			public const int StarEmpty16 = 2130837570;

			// aapt resource value: 0x7f020043
			public const int StarFull16 = 2130837571;

			// aapt resource value: 0x7f020044
			public const int Stat42 = 2130837572;

			// aapt resource value: 0x7f020045
			public const int tick48 = 2130837573;

			// aapt resource value: 0x7f020046
			public const int tick48bn = 2130837574;

			// aapt resource value: 0x7f020047
			public const int torino = 2130837575;

			// aapt resource value: 0x7f020048
			public const int TwitterBird42 = 2130837576;

			// aapt resource value: 0x7f020049
			public const int txt42 = 2130837577;

			// aapt resource value: 0x7f02004a
			public const int udinese = 2130837578;

			// aapt resource value: 0x7f02004b
			public const int VCAP42 = 2130837579;

			// aapt resource value: 0x7f02004c
			public const int verona = 2130837580;

			// aapt resource value: 0x7f02004d
			public const int WhatsApp42 = 2130837581;

			// aapt resource value: 0x7f02004e
			public const int XtraBack32 = 2130837582;

			// aapt resource value: 0x7f02004f
			public const int XtraForward32 = 2130837583;

			// aapt resource value: 0x7f020050
			public const int YellowCard16 = 2130837584;

			// aapt resource value: 0x7f020051
			public const int Ata = 2130837585;

			// aapt resource value: 0x7f020052
			public const int Ben = 2130837586;

			// aapt resource value: 0x7f020053
			public const int Bol = 2130837587;

			// aapt resource value: 0x7f020054
			public const int Cag = 2130837588;

			// aapt resource value: 0x7f020055
			public const int Car = 2130837589;

			// aapt resource value: 0x7f020056
			public const int Ces = 2130837590;

			// aapt resource value: 0x7f020057
			public const int Chi = 2130837591;

			// aapt resource value: 0x7f020058
			public const int Cro = 2130837592;

			// aapt resource value: 0x7f020059
			public const int Emp = 2130837593;

			// aapt resource value: 0x7f02005a
			public const int Fio = 2130837594;

			// aapt resource value: 0x7f02005b
			public const int Fro = 2130837595;

			// aapt resource value: 0x7f02005c
			public const int Gen = 2130837596;

			// aapt resource value: 0x7f02005d
			public const int Int = 2130837597;

			// aapt resource value: 0x7f02005e
			public const int Juv = 2130837598;

			// aapt resource value: 0x7f02005f
			public const int Laz = 2130837599;

			// aapt resource value: 0x7f020060
			public const int ListSFV_A = 2130837600;

			// aapt resource value: 0x7f020061
			public const int ListSFV_C = 2130837601;

			// aapt resource value: 0x7f020062
			public const int ListSFV_D = 2130837602;

			// aapt resource value: 0x7f020063
			public const int ListSFV_P = 2130837603;

			// aapt resource value: 0x7f020064
			public const int ListSFV_sfondo = 2130837604;

			// aapt resource value: 0x7f020065
			public const int Mil = 2130837605;

			// aapt resource value: 0x7f020066
			public const int Nap = 2130837606;

			// aapt resource value: 0x7f020067
			public const int Pal = 2130837607;

			// aapt resource value: 0x7f020068
			public const int Par = 2130837608;

			// aapt resource value: 0x7f020069
			public const int Pes = 2130837609;

			// aapt resource value: 0x7f02006a
			public const int Rom = 2130837610;

			// aapt resource value: 0x7f02006b
			public const int Sam = 2130837611;

			// aapt resource value: 0x7f02006c
			public const int Sas = 2130837612;

			// aapt resource value: 0x7f02006d
			public const int Spa = 2130837613;

			// aapt resource value: 0x7f02006e
			public const int Tor = 2130837614;

			// aapt resource value: 0x7f02006f
			public const int Udi = 2130837615;

			// aapt resource value: 0x7f020070
			public const int Ver = 2130837616;

			// aapt resource value: 0x7f020071
			public const int altro = 2130837617;

			// aapt resource value: 0x7f020072
			public const int ammonito = 2130837618;

			// aapt resource value: 0x7f020073
			public const int ammonizione = 2130837619;

			// aapt resource value: 0x7f020074
			public const int assist_yel = 2130837620;

			// aapt resource value: 0x7f020075
			public const int cartellino = 2130837621;

			// aapt resource value: 0x7f020076
			public const int espulso = 2130837622;

			// aapt resource value: 0x7f020077
			public const int gol = 2130837623;

			// aapt resource value: 0x7f020078
			public const int gol2 = 2130837624;

			// aapt resource value: 0x7f020079
			public const int golautogol = 2130837625;

			// aapt resource value: 0x7f02007a
			public const int golrigore = 2130837626;

			// aapt resource value: 0x7f02007b
			public const int golrigoreparato = 2130837627;

			// aapt resource value: 0x7f02007c
			public const int golsubito = 2130837628;

			// aapt resource value: 0x7f02007d
			public const int golsubito2 = 2130837629;

			// aapt resource value: 0x7f02007e
			public const int ic_launcher = 2130837630;

			// aapt resource value: 0x7f02007f
			public const int ic_stat_Logo = 2130837631;

			// aapt resource value: 0x7f020080
			public const int injury = 2130837632;

			// aapt resource value: 0x7f020081
			public const int jmyplayer = 2130837633;

			// aapt resource value: 0x7f020082
			public const int listview_background = 2130837634;

			// aapt resource value: 0x7f020083
			public const int myplayer = 2130837635;

			// aapt resource value: 0x7f020084
			public const int panchina = 2130837636;

			// aapt resource value: 0x7f020085
			public const int parata = 2130837637;

			// aapt resource value: 0x7f020086
			public const int passaggiogol = 2130837638;

			// aapt resource value: 0x7f020087
			public const int question = 2130837639;

			// aapt resource value: 0x7f020088
			public const int rigore = 2130837640;

			// aapt resource value: 0x7f020089
			public const int rigore_parato = 2130837641;

			// aapt resource value: 0x7f02008a
			public const int rigore_sbagliato = 2130837642;

			// aapt resource value: 0x7f02008b
			public const int sostituzione_int = 2130837643;

			// aapt resource value: 0x7f02008c
			public const int sostituzione_out = 2130837644;

			// aapt resource value: 0x7f02008d
			public const int titolare = 2130837645;

			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable() {
			}
		}

		public partial class Id {

			// aapt resource value: 0x7f060079
			public const int BtnAddGioc = 2131099769;

			// aapt resource value: 0x7f06007d
			public const int BtnAutoFormaz = 2131099773;

			// aapt resource value: 0x7f060084
			public const int BtnBackup = 2131099780;

			// aapt resource value: 0x7f060013
			public const int BtnCercaGiocAggiorna = 2131099667;

			// aapt resource value: 0x7f060085
			public const int BtnHelp = 2131099781;

			// aapt resource value: 0x7f06005d
			public const int BtnMatch1 = 2131099741;

			// aapt resource value: 0x7f060066
			public const int BtnMatch10 = 2131099750;

			// aapt resource value: 0x7f06005e
			public const int BtnMatch2 = 2131099742;

			// aapt resource value: 0x7f06005f
			public const int BtnMatch3 = 2131099743;

			// aapt resource value: 0x7f060060
			public const int BtnMatch4 = 2131099744;

			// aapt resource value: 0x7f060061
			public const int BtnMatch5 = 2131099745;

			// aapt resource value: 0x7f060062
			public const int BtnMatch6 = 2131099746;

			// aapt resource value: 0x7f060063
			public const int BtnMatch7 = 2131099747;

			// aapt resource value: 0x7f060064
			public const int BtnMatch8 = 2131099748;

			// aapt resource value: 0x7f060065
			public const int BtnMatch9 = 2131099749;

			// aapt resource value: 0x7f060067
			public const int BtnMatchNext = 2131099751;

			// aapt resource value: 0x7f06005b
			public const int BtnMatchPrev = 2131099739;

			// aapt resource value: 0x7f060037
			public const int BtnPlayerCAP = 2131099703;

			// aapt resource value: 0x7f06003b
			public const int BtnPlayerDelete = 2131099707;

			// aapt resource value: 0x7f06003a
			public const int BtnPlayerEdit = 2131099706;

			// aapt resource value: 0x7f060039
			public const int BtnPlayerStat = 2131099705;

			// aapt resource value: 0x7f060038
			public const int BtnPlayerVCAP = 2131099704;

			// aapt resource value: 0x7f06007b
			public const int BtnProbFromaz = 2131099771;

			// aapt resource value: 0x7f060078
			public const int BtnRosaMan = 2131099768;

			// aapt resource value: 0x7f06007c
			public const int BtnSaveFormaz = 2131099772;

			// aapt resource value: 0x7f06007f
			public const int BtnSendFormaz = 2131099775;

			// aapt resource value: 0x7f06007e
			public const int BtnSendFormazBySMS = 2131099774;

			// aapt resource value: 0x7f060082
			public const int BtnSendTwitter = 2131099778;

			// aapt resource value: 0x7f060083
			public const int BtnSettings = 2131099779;

			// aapt resource value: 0x7f06007a
			public const int BtnShowInfoFormaz = 2131099770;

			// aapt resource value: 0x7f060081
			public const int BtnTxt = 2131099777;

			// aapt resource value: 0x7f060080
			public const int BtnVoti = 2131099776;

			// aapt resource value: 0x7f060012
			public const int CampLv = 2131099666;

			// aapt resource value: 0x7f06001b
			public const int CvInfos = 2131099675;

			// aapt resource value: 0x7f06001d
			public const int CvName = 2131099677;

			// aapt resource value: 0x7f06001c
			public const int CvPos = 2131099676;

			// aapt resource value: 0x7f06001e
			public const int CvPunti = 2131099678;

			// aapt resource value: 0x7f06001a
			public const int GiocImage = 2131099674;

			// aapt resource value: 0x7f060016
			public const int GiocInfos = 2131099670;

			// aapt resource value: 0x7f060019
			public const int GiocName = 2131099673;

			// aapt resource value: 0x7f060017
			public const int GiocRuolo = 2131099671;

			// aapt resource value: 0x7f060018
			public const int GiocSquadra = 2131099672;

			// aapt resource value: 0x7f06006e
			public const int IM_texCasaBallot = 2131099758;

			// aapt resource value: 0x7f06006c
			public const int IM_texCasaInfo = 2131099756;

			// aapt resource value: 0x7f06006b
			public const int IM_texCasaNome = 2131099755;

			// aapt resource value: 0x7f06006d
			public const int IM_texCasaTitBallot = 2131099757;

			// aapt resource value: 0x7f060069
			public const int IM_texDataOra = 2131099753;

			// aapt resource value: 0x7f060072
			public const int IM_texFuoriBallot = 2131099762;

			// aapt resource value: 0x7f060070
			public const int IM_texFuoriInfo = 2131099760;

			// aapt resource value: 0x7f06006f
			public const int IM_texFuoriNome = 2131099759;

			// aapt resource value: 0x7f060071
			public const int IM_texFuoriTitBallot = 2131099761;

			// aapt resource value: 0x7f060068
			public const int IM_texTitle = 2131099752;

			// aapt resource value: 0x7f06001f
			public const int Image = 2131099679;

			// aapt resource value: 0x7f060025
			public const int ImageLittle = 2131099685;

			// aapt resource value: 0x7f060020
			public const int Infos = 2131099680;

			// aapt resource value: 0x7f060021
			public const int InfosOne = 2131099681;

			// aapt resource value: 0x7f060024
			public const int InfosTwo = 2131099684;

			// aapt resource value: 0x7f0600ab
			public const int LabSettingsCalcPunt = 2131099819;

			// aapt resource value: 0x7f0600a3
			public const int LabSettingsMail = 2131099811;

			// aapt resource value: 0x7f0600a1
			public const int LabSettingsNomeAllen = 2131099809;

			// aapt resource value: 0x7f0600b5
			public const int LabSettingsRose = 2131099829;

			// aapt resource value: 0x7f0600a5
			public const int LabSettingsScritFF = 2131099813;

			// aapt resource value: 0x7f060023
			public const int PlayerName = 2131099683;

			// aapt resource value: 0x7f06002a
			public const int PlayerPos = 2131099690;

			// aapt resource value: 0x7f060022
			public const int PlayerRuolo = 2131099682;

			// aapt resource value: 0x7f06002b
			public const int PlayerVal = 2131099691;

			// aapt resource value: 0x7f06002d
			public const int StatDesc = 2131099693;

			// aapt resource value: 0x7f06002c
			public const int StatImage = 2131099692;

			// aapt resource value: 0x7f06002e
			public const int StatVal = 2131099694;

			// aapt resource value: 0x7f060014
			public const int TexCercaGioc = 2131099668;

			// aapt resource value: 0x7f060028
			public const int TexMedia = 2131099688;

			// aapt resource value: 0x7f060026
			public const int TexOtherInfo = 2131099686;

			// aapt resource value: 0x7f060027
			public const int TexPerc = 2131099687;

			// aapt resource value: 0x7f0600a4
			public const int TexSettingsMail = 2131099812;

			// aapt resource value: 0x7f0600a2
			public const int TexSettingsNomeAllen = 2131099810;

			// aapt resource value: 0x7f0600bb
			public const int TvBtnClass = 2131099835;

			// aapt resource value: 0x7f0600bc
			public const int TvBtnHelp = 2131099836;

			// aapt resource value: 0x7f0600b9
			public const int TvBtnLiveScore = 2131099833;

			// aapt resource value: 0x7f0600ba
			public const int TvBtnTabellini = 2131099834;

			// aapt resource value: 0x7f0600bd
			public const int TvTexHelp1 = 2131099837;

			// aapt resource value: 0x7f0600be
			public const int TvTexHelp2 = 2131099838;

			// aapt resource value: 0x7f060029
			public const int Values = 2131099689;

			// aapt resource value: 0x7f060007
			public const int btnBckCreate = 2131099655;

			// aapt resource value: 0x7f06000b
			public const int btnBckRestore = 2131099659;

			// aapt resource value: 0x7f060089
			public const int btnDelete = 2131099785;

			// aapt resource value: 0x7f0600b6
			public const int btnResetRosa = 2131099830;

			// aapt resource value: 0x7f06009c
			public const int btnRoseAdd = 2131099804;

			// aapt resource value: 0x7f06009d
			public const int btnRoseDelete = 2131099805;

			// aapt resource value: 0x7f06009e
			public const int btnRoseInvia = 2131099806;

			// aapt resource value: 0x7f06009b
			public const int btnRoseSave = 2131099803;

			// aapt resource value: 0x7f060088
			public const int btnSave = 2131099784;

			// aapt resource value: 0x7f0600b7
			public const int btnSaveSettings = 2131099831;

			// aapt resource value: 0x7f06000e
			public const int campBtnCG = 2131099662;

			// aapt resource value: 0x7f06000f
			public const int campBtnCS = 2131099663;

			// aapt resource value: 0x7f06000d
			public const int campBtnCalcola = 2131099661;

			// aapt resource value: 0x7f060011
			public const int campBtnPubblica = 2131099665;

			// aapt resource value: 0x7f060010
			public const int campBtnSQ = 2131099664;

			// aapt resource value: 0x7f06000c
			public const int campBtnUpdVoti = 2131099660;

			// aapt resource value: 0x7f060004
			public const int ckBckAuto = 2131099652;

			// aapt resource value: 0x7f0600a7
			public const int ckSettingsDisCheckTatt = 2131099815;

			// aapt resource value: 0x7f0600b4
			public const int ckSettingsModDif = 2131099828;

			// aapt resource value: 0x7f0600a9
			public const int ckSettingsPancDiv = 2131099817;

			// aapt resource value: 0x7f0600aa
			public const int ckSettingsPancInRiga = 2131099818;

			// aapt resource value: 0x7f0600a8
			public const int ckSettingsPancLib = 2131099816;

			// aapt resource value: 0x7f0600a6
			public const int ckSettingsTreq = 2131099814;

			// aapt resource value: 0x7f06009a
			public const int editRoseName = 2131099802;

			// aapt resource value: 0x7f06008b
			public const int editTextID = 2131099787;

			// aapt resource value: 0x7f06008d
			public const int editTextName = 2131099789;

			// aapt resource value: 0x7f06008f
			public const int editTextTeam = 2131099791;

			// aapt resource value: 0x7f060091
			public const int editTextVal = 2131099793;

			// aapt resource value: 0x7f060047
			public const int help_btnClose = 2131099719;

			// aapt resource value: 0x7f060077
			public const int horizontalScrollBtns = 2131099767;

			// aapt resource value: 0x7f06005c
			public const int horizontalScrollMatchs = 2131099740;

			// aapt resource value: 0x7f060008
			public const int imagBckCreate = 2131099656;

			// aapt resource value: 0x7f06000a
			public const int imagBckRestore = 2131099658;

			// aapt resource value: 0x7f0600bf
			public const int imageTXT = 2131099839;

			// aapt resource value: 0x7f060043
			public const int imageView1 = 2131099715;

			// aapt resource value: 0x7f060040
			public const int imageView10 = 2131099712;

			// aapt resource value: 0x7f060045
			public const int imageView20 = 2131099717;

			// aapt resource value: 0x7f0600c0
			public const int imageViewTest = 2131099840;

			// aapt resource value: 0x7f060049
			public const int inappBtnAcquista = 2131099721;

			// aapt resource value: 0x7f06004b
			public const int inappBtnNext = 2131099723;

			// aapt resource value: 0x7f06004a
			public const int inappBtnPrev = 2131099722;

			// aapt resource value: 0x7f060048
			public const int inappBtnUpdVoti = 2131099720;

			// aapt resource value: 0x7f06005a
			public const int inappFantaVoto = 2131099738;

			// aapt resource value: 0x7f060053
			public const int inappImage1 = 2131099731;

			// aapt resource value: 0x7f060054
			public const int inappImage2 = 2131099732;

			// aapt resource value: 0x7f060055
			public const int inappImage3 = 2131099733;

			// aapt resource value: 0x7f060057
			public const int inappImage4 = 2131099735;

			// aapt resource value: 0x7f060051
			public const int inappInfosOne = 2131099729;

			// aapt resource value: 0x7f06004d
			public const int inappLabModif = 2131099725;

			// aapt resource value: 0x7f06004f
			public const int inappLabTotale = 2131099727;

			// aapt resource value: 0x7f060056
			public const int inappLittleNum3 = 2131099734;

			// aapt resource value: 0x7f060058
			public const int inappLittleNum4 = 2131099736;

			// aapt resource value: 0x7f06004c
			public const int inappLvTit = 2131099724;

			// aapt resource value: 0x7f060052
			public const int inappPlayerName = 2131099730;

			// aapt resource value: 0x7f06004e
			public const int inappTextModif = 2131099726;

			// aapt resource value: 0x7f060050
			public const int inappTextTotale = 2131099728;

			// aapt resource value: 0x7f060059
			public const int inappVoto = 2131099737;

			// aapt resource value: 0x7f060042
			public const int linearLayout1 = 2131099714;

			// aapt resource value: 0x7f06003f
			public const int linearLayout10 = 2131099711;

			// aapt resource value: 0x7f060006
			public const int linearLayoutBck = 2131099654;

			// aapt resource value: 0x7f060009
			public const int linearLayoutNav = 2131099657;

			// aapt resource value: 0x7f060087
			public const int listForm = 2131099783;

			// aapt resource value: 0x7f060015
			public const int listGiocatori = 2131099669;

			// aapt resource value: 0x7f06009f
			public const int listRoseView = 2131099807;

			// aapt resource value: 0x7f0600b8
			public const int listStatPlayer = 2131099832;

			// aapt resource value: 0x7f060036
			public const int modVotoBtnModifica = 2131099702;

			// aapt resource value: 0x7f060033
			public const int modVotoTexFVoto = 2131099699;

			// aapt resource value: 0x7f060035
			public const int modVotoTexFVotoEdit = 2131099701;

			// aapt resource value: 0x7f060034
			public const int modVotoTexFVotoVal = 2131099700;

			// aapt resource value: 0x7f06002f
			public const int modVotoTexNomeGioc = 2131099695;

			// aapt resource value: 0x7f060030
			public const int modVotoTexVoto = 2131099696;

			// aapt resource value: 0x7f060032
			public const int modVotoTexVotoEdit = 2131099698;

			// aapt resource value: 0x7f060031
			public const int modVotoTexVotoVal = 2131099697;

			// aapt resource value: 0x7f060074
			public const int progressBar_loading = 2131099764;

			// aapt resource value: 0x7f060098
			public const int radBtnAtt = 2131099800;

			// aapt resource value: 0x7f060096
			public const int radBtnCen = 2131099798;

			// aapt resource value: 0x7f060095
			public const int radBtnDif = 2131099797;

			// aapt resource value: 0x7f060094
			public const int radBtnPor = 2131099796;

			// aapt resource value: 0x7f060097
			public const int radBtnTre = 2131099799;

			// aapt resource value: 0x7f060093
			public const int radGrRuolo = 2131099795;

			// aapt resource value: 0x7f0600ac
			public const int radGrSettings = 2131099820;

			// aapt resource value: 0x7f0600b0
			public const int radGrSettingsVoti = 2131099824;

			// aapt resource value: 0x7f0600af
			public const int radSettingsCorri = 2131099823;

			// aapt resource value: 0x7f0600ad
			public const int radSettingsGazza = 2131099821;

			// aapt resource value: 0x7f0600ae
			public const int radSettingsTuttoS = 2131099822;

			// aapt resource value: 0x7f0600b1
			public const int radSettingsVoti0 = 2131099825;

			// aapt resource value: 0x7f0600b2
			public const int radSettingsVoti1 = 2131099826;

			// aapt resource value: 0x7f0600b3
			public const int radSettingsVoti2 = 2131099827;

			// aapt resource value: 0x7f06003c
			public const int scrollView1 = 2131099708;

			// aapt resource value: 0x7f060000
			public const int texBckInfo1 = 2131099648;

			// aapt resource value: 0x7f060002
			public const int texBckInfo2 = 2131099650;

			// aapt resource value: 0x7f060005
			public const int texBckInfo3 = 2131099653;

			// aapt resource value: 0x7f060003
			public const int texBckInfoAuto = 2131099651;

			// aapt resource value: 0x7f060001
			public const int texBckLast = 2131099649;

			// aapt resource value: 0x7f060076
			public const int texCountDown = 2131099766;

			// aapt resource value: 0x7f060086
			public const int texLastUpd = 2131099782;

			// aapt resource value: 0x7f060075
			public const int texTattica = 2131099765;

			// aapt resource value: 0x7f06008a
			public const int textID = 2131099786;

			// aapt resource value: 0x7f06008c
			public const int textName = 2131099788;

			// aapt resource value: 0x7f060099
			public const int textRoseName = 2131099801;

			// aapt resource value: 0x7f060092
			public const int textRuolo = 2131099794;

			// aapt resource value: 0x7f06008e
			public const int textTeam = 2131099790;

			// aapt resource value: 0x7f060090
			public const int textValue = 2131099792;

			// aapt resource value: 0x7f060044
			public const int textView1 = 2131099716;

			// aapt resource value: 0x7f060041
			public const int textView10 = 2131099713;

			// aapt resource value: 0x7f06003d
			public const int textView2 = 2131099709;

			// aapt resource value: 0x7f060046
			public const int textView20 = 2131099718;

			// aapt resource value: 0x7f06003e
			public const int textView3 = 2131099710;

			// aapt resource value: 0x7f060073
			public const int textView_Loading = 2131099763;

			// aapt resource value: 0x7f06006a
			public const int vertScrollMatch = 2131099754;

			// aapt resource value: 0x7f0600a0
			public const int verticalScrollLic = 2131099808;

			// aapt resource value: 0x7f0600c1
			public const int Button_CAP = 2131099841;

			// aapt resource value: 0x7f0600c2
			public const int Button_Delete = 2131099842;

			// aapt resource value: 0x7f0600c3
			public const int Button_Edit = 2131099843;

			// aapt resource value: 0x7f0600c4
			public const int Button_Stat = 2131099844;

			// aapt resource value: 0x7f0600c5
			public const int Button_VCAP = 2131099845;

			// aapt resource value: 0x7f0600c6
			public const int CircleImageView = 2131099846;

			// aapt resource value: 0x7f0600c7
			public const int Edit_FVoto = 2131099847;

			// aapt resource value: 0x7f0600c8
			public const int Edit_Voto = 2131099848;

			// aapt resource value: 0x7f0600c9
			public const int LogoSquadra = 2131099849;

			// aapt resource value: 0x7f0600ca
			public const int LogoStat = 2131099850;

			// aapt resource value: 0x7f0600cb
			public const int LogoStato = 2131099851;

			// aapt resource value: 0x7f0600cc
			public const int Modif = 2131099852;

			// aapt resource value: 0x7f0600cd
			public const int NameTextView = 2131099853;

			// aapt resource value: 0x7f0600ce
			public const int RoleTextView = 2131099854;

			// aapt resource value: 0x7f0600cf
			public const int TVDescrStat = 2131099855;

			// aapt resource value: 0x7f0600d0
			public const int TVNomePlayer = 2131099856;

			// aapt resource value: 0x7f0600d1
			public const int TVPercent = 2131099857;

			// aapt resource value: 0x7f0600d2
			public const int TVPosizione = 2131099858;

			// aapt resource value: 0x7f0600d3
			public const int TVRuolo = 2131099859;

			// aapt resource value: 0x7f0600d4
			public const int TVSquadra = 2131099860;

			// aapt resource value: 0x7f0600d5
			public const int TVStato = 2131099861;

			// aapt resource value: 0x7f0600d6
			public const int TVValStat = 2131099862;

			// aapt resource value: 0x7f0600d7
			public const int TVVoto = 2131099863;

			// aapt resource value: 0x7f0600d8
			public const int TV_FVoto = 2131099864;

			// aapt resource value: 0x7f0600d9
			public const int TV_Nome = 2131099865;

			// aapt resource value: 0x7f0600da
			public const int TV_Voto = 2131099866;

			// aapt resource value: 0x7f0600db
			public const int TeamTextView = 2131099867;

			// aapt resource value: 0x7f0600dc
			public const int Totale = 2131099868;

			// aapt resource value: 0x7f0600dd
			public const int Weekpoint = 2131099869;

			// aapt resource value: 0x7f0600de
			public const int btDelete = 2131099870;

			// aapt resource value: 0x7f0600df
			public const int btSave = 2131099871;

			// aapt resource value: 0x7f0600e0
			public const int btnAcquista = 2131099872;

			// aapt resource value: 0x7f0600e1
			public const int btnAddRosa = 2131099873;

			// aapt resource value: 0x7f0600e2
			public const int btnClassifica = 2131099874;

			// aapt resource value: 0x7f0600e3
			public const int btnDelRosa = 2131099875;

			// aapt resource value: 0x7f0600e4
			public const int btnHelp = 2131099876;

			// aapt resource value: 0x7f0600e5
			public const int btnLiveScore = 2131099877;

			// aapt resource value: 0x7f0600e6
			public const int btnM1 = 2131099878;

			// aapt resource value: 0x7f0600e7
			public const int btnM10 = 2131099879;

			// aapt resource value: 0x7f0600e8
			public const int btnM2 = 2131099880;

			// aapt resource value: 0x7f0600e9
			public const int btnM3 = 2131099881;

			// aapt resource value: 0x7f0600ea
			public const int btnM4 = 2131099882;

			// aapt resource value: 0x7f0600eb
			public const int btnM5 = 2131099883;

			// aapt resource value: 0x7f0600ec
			public const int btnM6 = 2131099884;

			// aapt resource value: 0x7f0600ed
			public const int btnM7 = 2131099885;

			// aapt resource value: 0x7f0600ee
			public const int btnM8 = 2131099886;

			// aapt resource value: 0x7f0600ef
			public const int btnM9 = 2131099887;

			// aapt resource value: 0x7f0600f0
			public const int btnNext = 2131099888;

			// aapt resource value: 0x7f0600f1
			public const int btnPrev = 2131099889;

			// aapt resource value: 0x7f0600f2
			public const int btnRosaNext = 2131099890;

			// aapt resource value: 0x7f0600f3
			public const int btnRosaPrev = 2131099891;

			// aapt resource value: 0x7f0600f4
			public const int btnSaveNomeRosa = 2131099892;

			// aapt resource value: 0x7f0600f5
			public const int btnSendRosa = 2131099893;

			// aapt resource value: 0x7f0600f6
			public const int btnTabellini = 2131099894;

			// aapt resource value: 0x7f0600f7
			public const int btnupdVoti = 2131099895;

			// aapt resource value: 0x7f0600f8
			public const int chkInRiga = 2131099896;

			// aapt resource value: 0x7f0600f9
			public const int chkModDif = 2131099897;

			// aapt resource value: 0x7f0600fa
			public const int chkNoTattica = 2131099898;

			// aapt resource value: 0x7f0600fb
			public const int chkPanch = 2131099899;

			// aapt resource value: 0x7f0600fc
			public const int chkTreq = 2131099900;

			// aapt resource value: 0x7f0600fd
			public const int chkdivisa = 2131099901;

			// aapt resource value: 0x7f0600fe
			public const int editNomeRosa = 2131099902;

			// aapt resource value: 0x7f0600ff
			public const int imgTelevideo = 2131099903;

			// aapt resource value: 0x7f060100
			public const int inappImage5 = 2131099904;

			// aapt resource value: 0x7f060101
			public const int labModif = 2131099905;

			// aapt resource value: 0x7f060102
			public const int listStat = 2131099906;

			// aapt resource value: 0x7f060103
			public const int listView1 = 2131099907;

			// aapt resource value: 0x7f060104
			public const int lstRose = 2131099908;

			// aapt resource value: 0x7f060105
			public const int progBar = 2131099909;

			// aapt resource value: 0x7f060106
			public const int rdA = 2131099910;

			// aapt resource value: 0x7f060107
			public const int rdC = 2131099911;

			// aapt resource value: 0x7f060108
			public const int rdClass = 2131099912;

			// aapt resource value: 0x7f060109
			public const int rdCorriere = 2131099913;

			// aapt resource value: 0x7f06010a
			public const int rdD = 2131099914;

			// aapt resource value: 0x7f06010b
			public const int rdGazzetta = 2131099915;

			// aapt resource value: 0x7f06010c
			public const int rdP = 2131099916;

			// aapt resource value: 0x7f06010d
			public const int rdRuolo = 2131099917;

			// aapt resource value: 0x7f06010e
			public const int rdRuoloTreq = 2131099918;

			// aapt resource value: 0x7f06010f
			public const int rdT = 2131099919;

			// aapt resource value: 0x7f060110
			public const int rdTuttoSport = 2131099920;

			// aapt resource value: 0x7f060111
			public const int textHelp1 = 2131099921;

			// aapt resource value: 0x7f060112
			public const int textHelp2 = 2131099922;

			// aapt resource value: 0x7f060113
			public const int txtAddress = 2131099923;

			// aapt resource value: 0x7f060114
			public const int txtId = 2131099924;

			// aapt resource value: 0x7f060115
			public const int txtLoading = 2131099925;

			// aapt resource value: 0x7f060116
			public const int txtNickname = 2131099926;

			// aapt resource value: 0x7f060117
			public const int txtNome = 2131099927;

			// aapt resource value: 0x7f060118
			public const int txtSquadra = 2131099928;

			// aapt resource value: 0x7f060119
			public const int txtUsernameSettings = 2131099929;

			// aapt resource value: 0x7f06011a
			public const int txtValore = 2131099930;

			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id() {
			}
		}

		public partial class Layout {

			// aapt resource value: 0x7f030000
			public const int Backup = 2130903040;

			// aapt resource value: 0x7f030001
			public const int Campionato = 2130903041;

			// aapt resource value: 0x7f030002
			public const int CercaGiocatore = 2130903042;

			// aapt resource value: 0x7f030003
			public const int CercaGiocView = 2130903043;

			// aapt resource value: 0x7f030004
			public const int ClassificaView = 2130903044;

			// aapt resource value: 0x7f030005
			public const int CustomView = 2130903045;

			// aapt resource value: 0x7f030006
			public const int CustomViewSmall = 2130903046;

			// aapt resource value: 0x7f030007
			public const int CustomViewStatist = 2130903047;

			// aapt resource value: 0x7f030008
			public const int DialogModificaVoto = 2130903048;

			// aapt resource value: 0x7f030009
			public const int DialogSceltaPlayer = 2130903049;

			// aapt resource value: 0x7f03000a
			public const int Help = 2130903050;

			// aapt resource value: 0x7f03000b
			public const int InAppBilling = 2130903051;

			// aapt resource value: 0x7f03000c
			public const int InAppView = 2130903052;

			// aapt resource value: 0x7f03000d
			public const int InfoMatch = 2130903053;

			// aapt resource value: 0x7f03000e
			public const int Loading = 2130903054;

			// aapt resource value: 0x7f03000f
			public const int Main = 2130903055;

			// aapt resource value: 0x7f030010
			public const int Modifica = 2130903056;

			// aapt resource value: 0x7f030011
			public const int Rose = 2130903057;

			// aapt resource value: 0x7f030012
			public const int Settings = 2130903058;

			// aapt resource value: 0x7f030013
			public const int StatistichePlayer = 2130903059;

			// aapt resource value: 0x7f030014
			public const int Televideo = 2130903060;

			// aapt resource value: 0x7f030015
			public const int Test = 2130903061;

			// aapt resource value: 0x7f030016
			public const int TestPage = 2130903062;

			// aapt resource value: 0x7f030017
			public const int DialogCapLayout_ModVoto = 2130903063;

			// aapt resource value: 0x7f030018
			public const int DialogPlayerPhone = 2130903064;

			// aapt resource value: 0x7f030019
			public const int InAppBiling = 2130903065;

			// aapt resource value: 0x7f03001a
			public const int ListItemPlayerPhone = 2130903066;

			// aapt resource value: 0x7f03001b
			public const int ListItemPlayerTablet = 2130903067;

			// aapt resource value: 0x7f03001c
			public const int ListItemStatPhone = 2130903068;

			// aapt resource value: 0x7f03001d
			public const int StatPlayer = 2130903069;

			// aapt resource value: 0x7f03001e
			public const int cercaGiocatoreListItem = 2130903070;

			// aapt resource value: 0x7f03001f
			public const int formazionelistitem = 2130903071;

			// aapt resource value: 0x7f030020
			public const int frmInfoMatch = 2130903072;

			// aapt resource value: 0x7f030021
			public const int frmLoading = 2130903073;

			// aapt resource value: 0x7f030022
			public const int frmModifica = 2130903074;

			// aapt resource value: 0x7f030023
			public const int frmRoseMan = 2130903075;

			// aapt resource value: 0x7f030024
			public const int frmTelevideo = 2130903076;

			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout() {
			}
		}

		public partial class String {

			// aapt resource value: 0x7f040002
			public const int ApplicationName = 2130968578;

			// aapt resource value: 0x7f040001
			public const int Hello = 2130968577;

			// aapt resource value: 0x7f040009
			public const int allow = 2130968585;

			// aapt resource value: 0x7f040004
			public const int app_name = 2130968580;

			// aapt resource value: 0x7f04000a
			public const int application_error = 2130968586;

			// aapt resource value: 0x7f04000e
			public const int buy_button = 2130968590;

			// aapt resource value: 0x7f040005
			public const int check_license = 2130968581;

			// aapt resource value: 0x7f040007
			public const int checking_license = 2130968583;

			// aapt resource value: 0x7f040008
			public const int dont_allow = 2130968584;

			// aapt resource value: 0x7f040003
			public const int hello = 2130968579;

			// aapt resource value: 0x7f040000
			public const int library_name = 2130968576;

			// aapt resource value: 0x7f040010
			public const int quit_button = 2130968592;

			// aapt resource value: 0x7f040006
			public const int reset_license = 2130968582;

			// aapt resource value: 0x7f04000f
			public const int retry_button = 2130968591;

			// aapt resource value: 0x7f04000c
			public const int unlicensed_dialog_body = 2130968588;

			// aapt resource value: 0x7f04000d
			public const int unlicensed_dialog_retry_body = 2130968589;

			// aapt resource value: 0x7f04000b
			public const int unlicensed_dialog_title = 2130968587;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String() {
			}
		}

		public partial class Style {

			// aapt resource value: 0x7f050000
			public const int CustomTitleStyle = 2131034112;

			// aapt resource value: 0x7f050005
			public const int boldOnlyText = 2131034117;

			// aapt resource value: 0x7f050003
			public const int boldText = 2131034115;

			// aapt resource value: 0x7f050002
			public const int btnsGraph = 2131034114;

			// aapt resource value: 0x7f050001
			public const int btnsMenu = 2131034113;

			// aapt resource value: 0x7f050004
			public const int normalText = 2131034116;

			// aapt resource value: 0x7f050006
			public const int TxtSfondoFontGrande = 2131034118;

			// aapt resource value: 0x7f050007
			public const int TxtSfondoFontPiccolo = 2131034119;

			// aapt resource value: 0x7f050008
			public const int TxtSfondoFontTiny = 2131034120;

			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
