/*
 * Holds the whole state of a ScriptHookVDotNet script as instance fields, and the constructor
 * subscribes the onTick handler to the library's Tick event, which is raised repeatedly while the
 * script runs. Because the fields belong to the single script instance, their values carry over
 * from one tick to the next rather than being reset on each call. Field initializers run before
 * the constructor body, so every initialized list, flag, number and string already holds its start
 * value before onTick is attached. Entity, blip, UI and sound fields without an initializer begin
 * as null, and numeric and boolean fields without one begin at zero or false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Runtime;

namespace GTA6Heist
{
    public partial class GTA6Heist : Script {
        //cayo
        bool inc = false;
        bool delc = false;

        /// <summary>
        /// Calls the native random-number generator while the script object is being constructed,
        /// so the value is fixed for the life of this instance. For integers the upper bound 2 is
        /// excluded, which leaves 0 or 1.
        /// </summary>
        int _cis = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 2);
        /// <summary>
        /// Has no initializer, so it holds the enum's default value of 0 until something assigns
        /// it. The same applies to c1g, c2g, c3g and gun below.
        /// </summary>
        WeaponHash cg;
        Blip objblip22;
        Blip objblip2;
        string vmodel4;
        string vmodel3;
        Prop vlp3;
        Prop vlp4;
        Blip vl3b;
        Blip vl4b;
        bool slp;
        /// <summary>
        /// Fifteen integers, D0 through D14. None has an initializer, so each starts at 0.
        /// </summary>
        int D0;
        int D1;
        int D2;
        int D3;
        int D4;
        int D5;
        int D6;
        int D7;
        int D8;
        int D9;
        int D10;
        int D11;
        int D12;
        int D13;
        int D14;

        /// <summary>
        /// T0 through T14 start at 0, except T2, T13 and T14, which are initialized to -1. A start
        /// value of -1 therefore sets those three apart from the rest of the group.
        /// </summary>
        int T0;
        int T1;
        int T2 = -1;
        int T3;
        int T4;
        int T5;
        int T6;
        int T7;
        int T8;
        int T9;
        int T10;
        int T11;
        int T12;
        int T13 = -1;
        int T14 = -1;

        /// <summary>
        /// Unlike most flags in this class, frr, trolleylootleft and grabactive start as true, as
        /// do several others further down, such as cashtrollyanimt2active, oncetroll, discams and
        /// drillingboxesactive. A bool field with no initializer starts as false.
        /// </summary>
        bool frr = true;
        bool trolleylootleft = true;
        bool grabactive = true;
        /// <summary>
        /// Together with hackone, hackthree and hackeight, which are declared further down, the
        /// eight hack values are 1, 4, 0, 2, 3, 6, 7 and 5. These use each integer from 0 to 7
        /// exactly once, so no two of the fields start with the same value. The number in each name
        /// does not match its value; for example, hacktwo holds 4 and hackfour holds 2.
        /// </summary>
        int hacktwo = 4;
        int hacksix = 6;
        int hackseven = 7;
        int hackfour = 2;
        int hackfive = 3;
        /// <summary>
        /// Created empty when the object is constructed, so it is not null on first use unless it
        /// has been reassigned. The same holds for lindexphaselist and lindexphaselist2.
        /// </summary>
        List<int> lindexlist = new List<int>();
        int hackthree = 0;
        int hackone = 1;
        Color cayogreen = Color.LawnGreen;
        /// <summary>
        /// The start values 0.326 and 0.358 carry the f suffix because C# treats a bare decimal
        /// literal as double, and a double cannot be assigned to a float field without a cast.
        /// </summary>
        float spriteXselect = 0.326f;
        float spriteYselect = 0.358f;
        int taai2 = -1;
        bool speedupallowed = true;
        bool idlepending = true;
        bool dds = true;
        bool dds2 = true;
        List<int> lindexphaselist = new List<int>();
        List<int> lindexphaselist2 = new List<int>();
        Prop facilitydoor;
        bool tbool5;
        int second2;
        bool timeranimationactive2 = false;
        int demoncoren2;
        int drillingintthings;
        string ttype2;
        string ttype3;

        int gototimer;
        int rtt;
        Blip vaultt1blip;
        string vaultcontstring2;
        int drilltimer;
        int playerentercashtrollyp2;
        float cashspeedfloat;
        bool cashtrollyanimt2active = true;
        bool da = false;
        string ttype5;
        string ttype4;
        string vaultcontstring4;
        string vaultcontstring5;
        int dindexphasenum;
        int outfittimer2;
        int timerindexanim2;
        int soundid;
        int adsafsdfs;
        bool gerome;
        Prop drillmodelprop;
        int avicci;
        bool lootcam = false;
        /// <summary>
        /// One of several index fields that start at -1 instead of the default 0. Others include
        /// cashanimt1index2, displaytextcashindex, mai2, ccsai, tii, bdai, lobbyai, ptrolly,
        /// simpleanim and dbai.
        /// </summary>
        int cashanimttrolly2index = -1;
        Blip cam1b;
        Blip cam2b;
        Blip cam3b;
        Blip cam4b;
        Blip cam5b;
        Blip cam6b;
        Blip cam7b;
        //cayo end
        int randomcashammount;
        Ped allahd2;
        Prop termp;
        bool camalerted;
        string drillpatern;
        int randreward;
        bool onlyonced;
        Prop lootbagprop;
        bool onwdri;
        string vaultcontstring3;
        Blip depoblip;
        int outfittimer;
        Prop trolleyhandcashprop;
        int animationindexint;
        int grindsoundint;
        List<GTA.Ped> allies = new List<GTA.Ped>();
        List<GTA.Prop> proplist2 = new List<GTA.Prop>();
        List<GTA.Prop> proplist = new List<GTA.Prop>();
        Prop drillproploq;
        /// <summary>
        /// allyrel and badrel hold the plain strings "gta6good" and "gta6bad". They are ordinary
        /// instance fields, not constants, so code can reassign them.
        /// </summary>
        string allyrel = "gta6good";
        string badrel = "gta6bad";
        bool enemsexist = false;

        int mouthtimer;
        int tlt;

        bool cam1 = false;
        bool cam2 = false;
        bool cam3 = false;
        bool cam4 = false;
        bool cam5 = false;
        bool cam6 = false;
        bool cam7 = false;

        int tem3;

        int whib;

        Prop key1;
        Prop key2;

        bool exittrolley = false;
        bool cowering = false;
        bool tellopening = false;

        int bhacktime;

        /// <summary>
        /// The eight texture names are assigned out of slice order. cayos1 holds slice 02, cayos2
        /// slice 05, cayos3 slice 01 and cayos8 slice 06, so the number in a field's name does not
        /// give the number of its slice.
        /// </summary>
        string cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
        string cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
        string cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
        string cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
        string cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
        string cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
        string cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
        string cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";

        bool enw = false;

        Vehicle pchop;

        int cnum;

        string c1m;
        string c2m;
        string c3m;
        WeaponHash c1g;
        WeaponHash c2g;
        WeaponHash c3g;
        Ped ap;
        Ped bp;
        Ped cp;
        int lobbyaitimer;
        bool ped1enabled;
        bool ped2enabled;
        bool ped3enabled;
        int lasthour;
        int timer;
        bool pedsspawned;
        Ped copped;
        Blip plb;

        /// <summary>
        /// The SoundPlayer type comes from System.Media. No instance is created here, so the field
        /// stays null until code assigns one.
        /// </summary>
        SoundPlayer soundPlayer;

        Blip objblip;
        string swipecardanim;
        string swipeanim;
        int lindexnumber;
        Ped ofped;
        int heil;

        Blip cokeb;
        Blip cashb;

        int preloadcashtrollyp2;

        int wept;

        bool cam8 = false;

        int demoncoren;

        /// <summary>
        /// Vector3 is a struct, so this field and the other Vector3 fields (sapos, outpos, bck,
        /// sarot, upperpanel, pedtrollypos) start as the zero vector rather than null.
        /// </summary>
        GTA.Math.Vector3 loottpos;
        int atime;
        int btime;
        int ctime;
        string tmh;

        string vaultcontstring;

        Prop coke;
        Prop cash;

        int camtime;
        int saindex;
        Prop paep;

        Prop vaultt1prop;

        int istime;

        Prop crate;

        GTA.Math.Vector3 sapos;

        bool upstolen;

        int saindex2;

        Blip termoutb;

        string endistext;

        Prop g1;
        Prop g2;
        Prop g3;

        bool g1f;
        bool g2f;
        bool g3f;

        bool vlooted;

        bool b1l;
        bool b2l;

        string sidemodel;

        int wnt;

        bool cleartasks;

        int loc;
        Blip cam9b;
        Blip cam8b;
        GTA.Math.Vector3 outpos;
        GTA.Math.Vector3 bck;
        GTA.Math.Vector3 sarot;
        int timepeds;

        bool bof;

        bool uy;
        Prop rootprop;
        Prop vdoor;

        bool v1l;
        bool v2l;

        string animindexi;
        string panimi;

        Blip sideb;

        Prop temprop;

        bool vlspawned;
        bool delsimpphone;

        int cashanimt1int;

        Blip vl1b;
        Blip vl2b;

        float rotterm;

        string bmodel;

        Blip secondfloorblip;
        Blip officeblip;

        int playergrabcashREALtrollyt2;

        int playerexittrollycasht2;

        Prop depobocprop22;

        int millinttake;

        string grabbers;

        string colorcash;

        int totalchecker;

        Vehicle pveh;

        Ped sped;
        Prop handcashprop;
        Prop cardscanner;
        Prop lapt;
        GTA.Math.Vector3 upperpanel;
        int playergrabcasht1;
        string panimi2;

        int playergrabcashREALtrollyt1;
        int lindexphasenum;
        string cashorgoldanimtable22;
        string cashorgoldanimtable21;
        int totaltimechecker;

        string proanimi;

        string proanimi2;

        int gateshotcount2;

        int heiststage;

        int playergrabcashtrollyt2;

        Blip crateb;

        int pr2;

        Prop laptopprop;

        int cashanimt1index2 = -1;

        Prop depobocprop2;

        Blip cashtable1blip2;

        int takeint;

        int take100int;

        /// <summary>
        /// This field and the other UIText fields (taketext, heatlabel, heattext) have no
        /// initializer and are therefore null at start. Accessing a member of one before it is
        /// assigned throws a NullReferenceException.
        /// </summary>
        UIText takelabel;

        bool animover;

        int saindex3;
        Ped tellerped;

        bool cam9;

        string textlooting;

        Prop bagprop;

        Prop cashprop2;

        int playerentercasht1;

        int totaltake;

        int lootcollected;

        Blip termb;

        Prop sideloot;

        /// <summary>
        /// permlist is allocated here and starts empty. Adding the same Prop twice would give it
        /// two entries, because List allows duplicates.
        /// </summary>
        List<Prop> permlist = new List<Prop>();

        Prop blp1;
        Prop blp2;
        Prop vlp1;
        Prop vlp2;

        int playerexitcasht1;

        Prop cashprop1;

        int coptimer;

        bool case20ofdisplay;
        UIText taketext;

        int removestufftimer;

        WeaponHash gun;
        float trt;
        bool shmo;
        bool vdoorop;
        bool isnz;
        float outhed1;
        float outhed2;
        int gtimer;

        Vehicle tveh;
        Vehicle tveh2;
        Ped tped;

        int displaytextcashindex = -1;

        Prop temproprdr;

        int lastpropindex;
        /// <summary>
        /// objblips, objblips2, coppeds and the lists declared after them are allocated here, so
        /// each one starts as an empty list rather than null.
        /// </summary>
        List<Blip> objblips = new List<Blip>();
        List<Blip> objblips2 = new List<Blip>();
        List<Ped> coppeds = new List<Ped>();

        bool nextnocollision = false;
        List<Ped> pedlist = new List<Ped>();
        List<Vehicle> vehlist = new List<Vehicle>();
        bool oncetroll = true;
        List<Ped> hostagepeds = new List<Ped>();
        List<Vehicle> vehlist2 = new List<Vehicle>();
        bool lootingdisabled = false;
        int returnint = 0;
        bool daw = false;
        List<Prop> attatchlist = new List<Prop>();

        bool deco = false;
        bool copsin = false;

        int mai2 = -1;

        int ccsai = -1;
        int cashtablelooting1index2 = -1;

        bool key3agg = false;
        int lobbyaitimer2;
        int lobbyaitimer3;
        int tii = -1;
        bool deb = false;
        List<Ped> interiorpeds = new List<Ped>();

        int bdai = -1;

        bool isspeaking = false;
        bool alerted = false;

        bool meetingroomglass = false;
        bool testingroomglass = false;
        bool inrooms = false;
        bool ownscard = false;
        int zelnickwaypoint = 0;
        UIText heatlabel;
        UIText heattext;
        int timer2;
        Ped tped2;
        Ped investor;
        int pedtrollyindex1;
        int pedtrollyindex2;
        GTA.Math.Vector3 pedtrollypos;
        float pedtrollyrot;
        int pedlootindex;
        Ped looter;
        int whichtrolley;
        int returntrollint = 0;
        Prop pedloottrollyprop;
        Prop bagprop2;
        Prop trolleyhandcashprop2;
        string vaultcontstring22;
        string grabbers2;
        int pedtrollyindexc;
        int pldt;
        int tohostages;
        Prop depobocprop222;
        Blip objblip222;
        Prop depobocprop;
        bool holdingtrolleycash = false;
        bool dissight;
        int helpttext = -1;
        Vehicle tveh3;
        bool trolleyexited = false;
        bool firstgrab = false;
        /// <summary>
        /// The value 5 completes the set of eight distinct hack numbers described at hacktwo.
        /// </summary>
        int hackeight = 5;
        bool initb = false;
        bool heistactive = false;
        int hei = -1;
        bool opd = false;
        bool sidelooted = false;
        bool bhacked = false;
        bool key1agg = false;
        int nwoti = 0;
        int ntime = 1;
        int mai = 0;
        bool atl = true;
        /// <summary>
        /// componenttype starts as the string "Head". Every other string field without an
        /// initializer starts as null, not as an empty string.
        /// </summary>
        string componenttype = "Head";
        int lobbyai = -1;
        List<int> c1 = new List<int>();
        List<int> c2 = new List<int>();
        List<int> c3 = new List<int>();
        int member = 1;
        List<int> ct1 = new List<int>();
        List<int> ct2 = new List<int>();
        List<int> ct3 = new List<int>();
        /// <summary>
        /// All three crew slots share the same defaults. ped1model, ped2model and ped3model all
        /// hold "cs_barry", and arole, brole and crole all hold "Crowd Control", so the slots are
        /// identical until code changes them.
        /// </summary>
        string ped1model = "cs_barry"; 
        string ped2model = "cs_barry";
        string ped3model = "cs_barry";
        string arole = "Crowd Control";
        string brole = "Crowd Control";
        string crole = "Crowd Control";
        int evt = -1;
        bool cowone = true;
        bool investoridtaken = false;
        int iint = 0;
        int ptrolly = -1;
        bool depo2done = false;
        bool depo3done = false;
        bool firstanimationforcayodone = false;
        /// <summary>
        /// tablerangefloat2 starts at 0.45 and bagrangefloat2 at 0.4. Both are float literals and
        /// need the f suffix.
        /// </summary>
        float tablerangefloat2 = 0.45f;
        bool holdingloot = false;
        bool twopr = false;
        float bagrangefloat2 = 0.4f;
        bool usped = false;
        int wantsave = 0;
        bool tbool1 = false;
        bool tbool2 = false;
        bool tbool3 = false;
        bool tbool4 = false;
        bool depo22done = false;
        int deleteswitch = -1;
        bool pae = false;
        bool twostageanim = false;
        bool inc2 = false;
        bool inc4 = false;
        bool inc3 = false;

        bool use2 = false;
        bool showgrabhelp = false;
        int simpleanim = -1;
        bool dualanim = true;
        List<int> dindexlist = new List<int>();

        bool v3l = false;
        int tl1i = -1;
        bool cockactive = false;
        bool v4l = false;
        bool trolleylooting1active = true;
        bool discams = true;
        bool ssb = false;
        bool haskeys = false;
        bool exittable = false;
        bool isdepolist = false;
        List<Prop> depolist = new List<Prop>();
        List<Prop> lobaylist = new List<Prop>();
        int dbai = -1;
        bool drillingboxesactive = true;
        bool enems = false;

        //Strings
        string cmod;

        /// <summary>
        /// The constructor body only registers the tick handler. Before it runs, every field
        /// initializer has already executed, including the random draw stored in _cis.
        /// </summary>
        public GTA6Heist()
        {
            // Adds onTick to the Tick event with +=. The subscription is made once per script
            // instance, and ScriptHookVDotNet then raises Tick repeatedly for as long as the
            // script is loaded.
            Tick += onTick;

        }
    }
}
