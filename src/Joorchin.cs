/*
 * Builds one round of a grid puzzle. NewJoorchin picks a mode and difficulty, fills a source of
 * texts, sprites or colored labels, decides which source ids appear and which are answers, then
 * lays out and fills the children of a grid Transform with randomly drawn ids. The string helpers
 * return comma-separated lists whose split order defines the ids, and in the ones NewJoorchin
 * calls, the entries it treats as answers come first. After NewJoorchin returns, the getters
 * expose the question, the answer child indices, the final block count, a layout height and the
 * mode. PlayerPrefs counters persist between calls so that words, packs and alternating variants
 * advance from round to round.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.Impl;

public class Joorchin
{
    /// <summary>
    /// Highest stored mode that is kept; a stored mode above it is reset to 0. Multiplied by 3
    /// (15), it is also the play-count threshold below which questions use the longer wording and
    /// phrases use two words.
    /// </summary>
    private readonly int maxGameType = 5;
    /// <summary>
    /// Position in availablesDataIndx of the entry that is copied (modes 0 and 11), or position in
    /// numberedStrings of the unpaired leftover id (modes 2 and 4).
    /// </summary>
    int answer = 0;
    /// <summary>
    /// Source id of the answer; every placed block carrying this id is added to answerIds.
    /// </summary>
    int answerDataId = 0;
    /// <summary>
    /// Second answer id, set only in mode 5; in other modes it keeps the 1000 it is reset to in
    /// NewJoorchin.
    /// </summary>
    int answerDataId2;
    /// <summary>
    /// Number of ids generated into numberedStrings: the dataSource entry count for text, the
    /// sprite count or window size for pictures, or the colored-block count.
    /// </summary>
    int dataLengh = 0;
    /// <summary>
    /// First id produced for numberedStrings. It is 0 except in the two-pack picture mode, where it
    /// starts a random window into the sprite list.
    /// </summary>
    int Indexer = 0;
    int tmpRandom;
    /// <summary>
    /// Grid geometry chosen from the final block count, in the same units as the 650-wide grid
    /// RectTransform.
    /// </summary>
    int tedadColumn;
    int leftPadding;
    int spacing;
    int cellSize;
    /// <summary>
    /// Random position in availablesDataIndx drawn for each grid child during placement.
    /// </summary>
    int tmpRandomInx;
    /// <summary>
    /// Current grid cell during placement, advancing left to right and then down.
    /// </summary>
    int column, row;
    /// <summary>
    /// Checkerboard counter; it restarts at each row's parity, so the background follows (row +
    /// column) % 2.
    /// </summary>
    int countr;
    /// <summary>
    /// Offset between two cells' anchored positions, used to test whether the two answer blocks
    /// touch.
    /// </summary>
    Vector2 fasele;
    /// <summary>
    /// Number of grid children to fill. It is set by difficulty, adjusted per mode, and finally
    /// replaced by the size of the built id list.
    /// </summary>
    private int tedadBlock = 9;
    private int blockType = 1;
    //0 text --  1 pic  --  2 color
    readonly string alephba = "ا,ب,پ,ت,ث,ج,چ,ح,خ,د,ذ,ر,ز,س,ش,ص,ض,ع,غ,ف,ق,ک,گ,ل,م,ن,و,ه,ی";
    /// <summary>
    /// Comma-separated single characters, used as text ids in the first variant of mode 0.
    /// </summary>
    readonly string alephbaEn = "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,X,Y,Z,a,b,d,e,f,g,h,i,j,m,n,q,r,t,y";
    /// <summary>
    /// Comma-separated two-digit numbers, used as text ids in the second variant of mode 0.
    /// </summary>
    readonly string adad = "12,14,15,16,17,21,24,25,26,27,32,33,34,36,37,39,42,43,47,49,51,52,53,57,59,61,62,63,64";
    /// <summary>
    /// Mode 1 builds its phrase from one random word of this list plus one from word2, and
    /// sometimes a third from word3.
    /// </summary>
    readonly string[] word1 = new string[] { "مرد", "زن", "پسر", "دختر", "درخت", "الاغ", "حیوان", "نوکر", "پلنگ", "کرم", "عروس", "داماد", "بچه", "کاسب", "دیو","اسب", "مگس", "سوسک", "خرس", "روباه", "عروسک", "ملخ","گیاه", "گاو", "ماهی", "انسان","بشر", "شاه","سلطان", "وزیر","داروغه", "گوسفند","بز", "پشه","جانور", "موجود", "گوساله", "مرغ", "جوجه", "اردک", "گنجشک", "زنبور", "تاجر", "جوان", "سوسیس", "خرچنگ", "کرگدن", "تمساح", "رییس", "مدیر", "شوالیه", "رمال", "شاگرد", "رهگذر", "دلقک", "قبیله","مردک", "جاری", "دخترک", "پسرک", "قاطر", "قهرمان", "دلاک", "طباخ", "دباغ", "راننده","بقال", "جلاد", "نگهبان", "حمال", "کنیز", "جادوگر", "ساحر", "شتر", "غول","باجناق","خواهر","برادر","دوست","رفیق","مستاجر","موکل","سرباز","مهندس","کلاغ","میمون","گوریل","قصاب","خوک","توریست","جغد","شغال","سگ","هرکول","مخترع","قاتل","دزد","مطرب","زامبی","هیولای" };
    readonly string[] word2 = new string[] { "لجباز", "حریص", "دروغگو", "سرخورده", "مهربان", "طناز", "خوشرو", "چالاک", "چابک", "عاقل", "عادل", "ساکت", "پرحرف", "باغیرت", "نادان", "جاهل", "بامزه", "دلبر", "خوشگل", "زشت", "صبور", "درست", "مشتاق", "خوشبین", "بدبین", "شایسته", "باعفت", "باعزت", "شجاع", "صادق", "ترسو", "ضعیف", "قوی", "مغرور", "متکبر", "خوب", "شاد", "ناراحت", "باخرد", "مرموز", "بخیل", "چاپلوس", "مثبت", "حسود", "دورو", "متعصب", "عصبی", "شوخ", "مطیع", "مرتب", "منظم", "عجول", "مضطرب", "ستمگر", "حکیم", "زیبا", "ساده", "نجیب", "عالم", "فهیم", "مودب", "تمیز", "شرور", "پلید", "خاکی", "پررو", "مزاحم", "عسلی", "دیوانه", "روانی", "شیرین", "نخبه", "ماهر", "هنری", "جذاب", "زرنگ", "زیرک", "خنگ", "ارام", "افسون", "دلسوز", "دلیر", "تنبل", "منصف", "نابغه", "فروتن", "کوشای", "سرحال", "منطقی", "اراسته", "پاک", "اصیل", "حساس", "دقیق", "مفید", "سریع", "کاری", "محترم" };
    readonly string[] word3 = new string[] { "دریایی", "نمکی", "هندی", "عجیب", "تنها", "درنده", "چوبی", "سیاه", "کوچک", "بزرگ", "سفید", "صورتی", "بلند", "تپل", "چاق", "دراز", "کوتاه", "کپل", "عینکی", "کچل", "درشت", "لاغر", "سبیلو", "بلوند", "خارجی", "ناز", "عاشق", "مجنون", "قدیمی", "کلاسیک", "پشمالو", "برنزه", "سبزه", "سرمایی", "گرمایی", "معتاد", "شکمو", "گنده", "چینی", "ژاپنی", "جنگجو", "شهری", "بادی", "مقوایی", "کاغذی", "فلزی", "گچی", "فضایی", "مریخی", "سلطنتی" };
    /// <summary>
    /// Taken in order by mode 3 through the lastWord6 counter. arrayBarAks reads characters 0 to 5,
    /// so each entry needs at least six characters.
    /// </summary>
    readonly string[] word6Hrfi = new string[] { "مهربان", "هوشمند", "ارغوان", "موبایل", "دریایی", "یادبود", "شکلاتی", "نارنجی", "ایرانی", "دفترچه", "دروغگو", "ترسناک", "انتخاب","اشتیاق","فاضلاب","انفجار","تبهکار","پیازچه","خلاقیت","دوربین","بهداشت","داستان","خوراکی", "گلستان","کشاورز","شایسته","یکشنبه","پیراهن","کمربند","دستمال","ابریشم","قابلمه","نمکپاش","فوتبال","بولینگ","زیتونی","خورجین","نعلبکی","تپانچه","نردبان","خودکار","شمعدان","دوچرخه","استکان","پرستار","مکانیک","کارمند","بافنده","کاراته","بازیگر","نگهبان","سبزوار","ماسوله","فرانسه","لهستان","پرتقال","دارکوب","مرغابی","عنکبوت","سنجاقک","پروانه","بزغاله","نشاسته","خرمالو","اسفناج","همبرگر","نارگیل","جاندار","بیماری","شترمرغ","همسایه","اصفهان","خوشحال","محافظت","زنجبیل","بیدمشک","پیشرفت","پادگان","چلچراغ","پژمرده","واژگون","پیامبر","جادوگر","نوشیدن","افزایش","فردوسی","اردشیر","ادبیات","دیوانه","واقعیت","معالجه","بافتنی","جاودان","ماهیچه","دبستان","اکسیژن","موسیقی","خشمگین","پریشان","احترام","دوزیست","یادگار","معاشرت","پادزهر","ابتکار","باتلاق","خداوند","احتراق","پیشامد","اتوبوس","چشمگیر","اجتناب","محاصره","احتمال","سایبان","بازگشت","اختلاس","چسبناک","مالیات","زبردست","بالگرد","چاپلوس","متداول","باجناق"};
    /// <summary>
    /// Immutable label for a color block: background color, text color and the name shown on it.
    /// </summary>
    private class ColoredBlock
    {
        readonly Color32 bgColor;
        readonly Color32 txColor;
        readonly string ColorTx;
        public ColoredBlock(Color32 bgColor, Color32 txColor, string blockText)
        {
            this.bgColor = bgColor;
            this.txColor = txColor;
            this.ColorTx = blockText;
        }
        public Color32 getBgColor() { return this.bgColor; }
        public Color32 getTxColor() { return this.txColor; }
        public string getColorName() { return this.ColorTx; }
    }
    /// <summary>
    /// Parallel to colors by index. arrangColor maps the letter 'A' + i to index i in both arrays,
    /// so both arrays and its 18-letter string must keep the same length.
    /// </summary>
    readonly string[] colorsName = new string[] { "سفید", "طوسی", "زرد", "قرمز", "آبی", "نارنجی", "بنفش", "سبز", "خاکستری", "کرمی", "صورتی", "شکلاتی", "فیروزه ای", "زرشکی", "ماشی", "لیمویی", "آجری", "پیازی" };
    readonly Color32[] colors = new Color32[] {
        new Color32(255, 255, 255, 255),//سفید
        new Color32(107, 102, 122, 255),//طوسی
        new Color32(227, 200, 53, 255),//زرد
        new Color32(237, 50, 50, 255),//قرمز
        new Color32(63, 125, 229, 255),//آبی
        new Color32(241, 163, 43, 255),//نارنجی
        new Color32(162, 63, 253, 255),//بنفش
        new Color32(72, 196, 84, 255),//سبز
        new Color32(176, 162, 159, 255),//خاکستری
        new Color32(254, 225, 137, 255),//کرمی
        new Color32(237, 70, 188, 255),//صورتی
        new Color32(180, 99, 62, 255),//شکلاتی
        new Color32(76, 205, 197, 255),//فیروزه ای
        new Color32(221, 42, 63, 255),//زرشکی
        new Color32(155, 162, 78, 255),//ماشی
        new Color32(216, 218, 74, 255),//لیمویی
        new Color32(241, 90, 43, 255),//آجری
        new Color32(221, 143, 161, 255)//پیازی
    };
    /// <summary>
    /// The two alternating checkerboard backgrounds for text and picture blocks.
    /// </summary>
    readonly Color32 bgColor1 = new Color32(255, 255, 255, 255);
    readonly Color32 bgColor2 = new Color32(50, 192, 189, 255);
    /// <summary>
    /// Built by arrangColor; a block's position in this list is its id.
    /// </summary>
    List<ColoredBlock> availablesColor;
    /// <summary>
    /// availablesDataIndx holds the ids still to be placed, with repeats for duplicated blocks.
    /// numberedStrings holds candidate ids not yet chosen. Both are set to null once the grid is
    /// filled.
    /// </summary>
    List<int> availablesDataIndx, numberedStrings;
    /// <summary>
    /// Text for each id when blocks are text: one of the helper strings split on commas.
    /// </summary>
    string[] dataSource;
    /// <summary>
    /// Sprite for each id when blocks are pictures, loaded from a Resources pack.
    /// </summary>
    List<Sprite> AllTasavir;
    int jorchinType;
    /// <summary>
    /// Layout height exposed through getheightKmk, chosen together with the grid size.
    /// </summary>
    int heightKmk;
    /// <summary>
    /// soal is the question returned by getSoalTx. kalameSoal is the word, phrase or category text
    /// inserted into it. answerIds lists the grid child indices of the answer blocks,
    /// comma-separated.
    /// </summary>
    string soal, kalameSoal, answerIds;

    /// <summary>
    /// Hrd is the difficulty (0, 1, anything else is hardest). A gameType of "Muuuusahk" removes
    /// three blocks. Only the first tedadBlock children of gridPrnt are filled; the rest are
    /// hidden. Each child needs an Image, a child 0 Image, and a child 1 Text with Outline and
    /// Shadow.
    /// </summary>
    public void NewJoorchin(Transform gridPrnt, int Hrd, string gameType)
    {
        // The mode comes from PlayerPrefs, not from the arguments. A value above maxGameType is
        // written back as 0, so later calls also start from mode 0.
        this.jorchinType = PlayerPrefs.GetInt("lastGameMode", 0);
        if (jorchinType > this.maxGameType)
        {
            jorchinType = 0;
            PlayerPrefs.SetInt("lastGameMode", this.jorchinType);
        }
        // Until the SrvNmPlyJor counter exceeds 14, the hardest difficulty is played as the middle
        // one.
        if (PlayerPrefs.GetInt("SrvNmPlyJor") <= 14 && Hrd==2)
            Hrd = 1;

        // Base block counts are 9, 16 or 25, i.e. 3x3, 4x4 or 5x5. Example: easy "Muuuusahk"
        // starts from 9 - 3 = 6 before mode adjustments.
        if (Hrd == 0)
            this.tedadBlock = 9;
        else if (Hrd == 1)
            this.tedadBlock = 16;
        else
            this.tedadBlock = 25;

        if (gameType == "Muuuusahk")
            this.tedadBlock -= 3;

        // Results from the previous round are cleared before any mode branch reads them.
        answer = 0;
        answerDataId = 0;
        answerDataId2 = 1000;
        kalameSoal = "";
        // Mode 3 shows rearrangements of a six-letter word. The lastWord6 counter walks word6Hrfi
        // in order and wraps to 0 past the end. Block counts become 9, 14 or 18.
        if (jorchinType == 3)
        {
            if (PlayerPrefs.GetInt("lastWord6", 0) >= word6Hrfi.Length)
                PlayerPrefs.SetInt("lastWord6", 0);

            if (Hrd == 1)
                this.tedadBlock -= 2;
            else if (Hrd == 2)
                this.tedadBlock -= 7;

            blockType = 0;
            kalameSoal = word6Hrfi[PlayerPrefs.GetInt("lastWord6", 0)];
            // arrayBarAks puts the reversed word first, so id 0 is the answer assigned further
            // down.
            dataSource = arrayBarAks(kalameSoal, tedadBlock).Split(',');
            // The counter advances only after the word is read, so the next round gets the next
            // word.
            PlayerPrefs.SetInt("lastWord6", PlayerPrefs.GetInt("lastWord6", 0) + 1);
        }
        else if (jorchinType == 1)
        {
            this.blockType = 0;
            if (PlayerPrefs.GetInt("SrvNmPlyJor") <= maxGameType * 3 || gameType=="Muuuusahk")
                kalameSoal = word1[UnityEngine.Random.Range(0, word1.Length)] + " " + word2[UnityEngine.Random.Range(0, word2.Length)];
            else
                kalameSoal = word1[UnityEngine.Random.Range(0, word1.Length)] + " " + word2[UnityEngine.Random.Range(0, word2.Length)] + " " + word3[UnityEngine.Random.Range(0, word3.Length)];

            // Easy: blocks are single letters. Id 0 is a letter missing from the phrase (from
            // HarfeEzafe); the rest are the phrase's own letters.
            if (Hrd == 0)
            {
                // Players with at most 15 recorded plays get the longer question text; later
                // rounds get the shorter form.
                if(PlayerPrefs.GetInt("SrvNmPlyJor") <= maxGameType * 3)
                    soal = "کدام حرف در »" + kalameSoal + "« نـیست";
                else
                    soal = "در »" + kalameSoal + "« \n نـیست";

                dataSource = HarfeEzafe(kalameSoal).Split(',');
            }
            else
            {
                // Harder: blocks are letter pairs from HarfMojod2taee, 12 or 15 of them. Id 0 is
                // the pair whose two letters both occur in the phrase.
                if (Hrd == 1)
                    this.tedadBlock -= 4;
                else if (Hrd == 2)
                    this.tedadBlock -= 10;

                if (PlayerPrefs.GetInt("SrvNmPlyJor") <= maxGameType * 3)
                    soal = "کدام حروف در »" + kalameSoal + "« هـست";
                else
                    soal = "در »" + kalameSoal + "« \n هـست";

                dataSource = HarfMojod2taee(kalameSoal).Split(',');
            }
        }
        else if (jorchinType == 5)
        {
            blockType = 0;
            if (Hrd == 0)
                tedadBlock -= 2;
            else if (Hrd == 1)
                tedadBlock -= 6;
            else if (Hrd == 2)
                tedadBlock -= 11;
            // barAksesh puts a pair and its reverse first; both become answers below.
            dataSource = barAksesh().Split(',');
        }
        else if (jorchinType == 2)
        {
            blockType = 1;
            if (Hrd == 1)
                this.tedadBlock -= 4;
            else if (Hrd == 2)
                this.tedadBlock -= 11;
        }
        else if (jorchinType == 4)
        {
            if (PlayerPrefs.GetInt("lastTasvirOr") % 2 == 0)
                this.blockType = 1;
            else
            {
                this.blockType = 0;
                kalameSoal = " حرف ";
                dataSource = alephba.Split(',');
            }
            if (Hrd == 1)
                this.tedadBlock -= 2;
            else if (Hrd == 2)
                this.tedadBlock -= 6;

            PlayerPrefs.SetInt("lastTasvirOr", PlayerPrefs.GetInt("lastTasvirOr") + 1);
        }
        else
        {
            if (PlayerPrefs.GetInt("lastTasvirOr") % 2 == 0)
            {
                this.blockType = 0;
                kalameSoal = " ";
                dataSource = alephbaEn.Split(',');
            }
            else
            {
                this.blockType = 0;
                kalameSoal = " عدد ";
                dataSource = adad.Split(',');
            }
            if (Hrd == 1)
                this.tedadBlock-=1;
            else if (Hrd == 2)
                this.tedadBlock -= 7;

            PlayerPrefs.SetInt("lastTasvirOr", PlayerPrefs.GetInt("lastTasvirOr") + 1);
        }

        // Ids run from Indexer for dataLengh values. Indexer stays 0 unless the picture window
        // below moves it.
        dataLengh = 0;
        Indexer = 0;
        if (blockType == 0)
            dataLengh = dataSource.Length;
        else if (blockType == 1)
        {
            // Mode 2 takes the whole bottle pack, one id per sprite.
            if (jorchinType == 2)
            {
                AllTasavir = Resources.Load<SpriteList>("Tasavir/bottle" + 0).tasavir;
                dataLengh = AllTasavir.Count;
            }
            else if (jorchinType == 11)
            {
                AllTasavir = Resources.Load<SpriteList>("Tasavir/Rangi" + 0).tasavir;
                dataLengh = AllTasavir.Count;
            }
            else
            {
                // The other picture modes alternate between two packs by the lastPackTsvir
                // counter, and kalameSoal names the pack in the question.
                int packTsvir = 0;
                if (PlayerPrefs.GetInt("lastPackTsvir") % 2 == 0)
                    packTsvir = 0;
                else
                    packTsvir = 1;
                PlayerPrefs.SetInt("lastPackTsvir", PlayerPrefs.GetInt("lastPackTsvir") + 1);
                if (packTsvir == 0)
                    kalameSoal = " جوراب ";
                else if (packTsvir == 1)
                    kalameSoal = " بشقاب ";
                AllTasavir = Resources.Load<SpriteList>("Tasavir/aksPack" + packTsvir).tasavir;

                // A random window of tedadBlock consecutive sprites. Indexer falls in [0, Count -
                // tedadBlock), and dataLengh works out to tedadBlock. Example: 30 sprites and 9
                // blocks give a start between 0 and 20 and ids Indexer to Indexer + 8.
                Indexer = UnityEngine.Random.Range(0, AllTasavir.Count - tedadBlock);
                dataLengh = AllTasavir.Count - (AllTasavir.Count - tedadBlock);
            }
            // Releases assets no longer referenced once the new pack is loaded.
            Resources.UnloadUnusedAssets();
        }
        else
        {
            // Color blocks: arrangColor builds availablesColor, and its size becomes the id count.
            arrangColor(9);
            dataLengh = availablesColor.Count;
        }

        // Indexer++ inside Select yields consecutive ids, and ToList runs it once. Example:
        // Indexer 4 and dataLengh 3 give [4, 5, 6].
        numberedStrings = Enumerable.Range(0, dataLengh).Select(x => Indexer++).ToList();
        availablesDataIndx = new List<int>();
        // Draws tedadBlock - 1 distinct ids, then appends a copy of one of them, so exactly one id
        // appears twice and is the answer. Example: 9 blocks give 8 distinct ids plus the copy.
        if (jorchinType == 0)//doubeles
        {
            soal = "کدام" + kalameSoal + "دوبار تکرار شده؟";
            for (int i = tedadBlock - 2; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            answer = UnityEngine.Random.Range(0, availablesDataIndx.Count);
            availablesDataIndx.Add(availablesDataIndx[answer]);
            tedadBlock = availablesDataIndx.Count;
            answerDataId = availablesDataIndx[answer];
        }
        else if (jorchinType == 4)//only one
        {
            soal = "کدام" + kalameSoal + "فقط یکی هست؟";
            for (int i = tedadBlock / 2 - 1; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            answer = UnityEngine.Random.Range(0, numberedStrings.Count);
            availablesDataIndx.Add(numberedStrings[answer]);
            tedadBlock = availablesDataIndx.Count;
            answerDataId = numberedStrings[answer];
        }
        else if (jorchinType == 2)//shadows
        {
            soal = "سایه کدام بطری وجود نـدارد؟";
            for (int i = tedadBlock / 2 - 1; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            answer = UnityEngine.Random.Range(0, numberedStrings.Count);
            availablesDataIndx.Add(numberedStrings[answer]);
            tedadBlock = availablesDataIndx.Count;
            answerDataId = numberedStrings[answer];
        }
        else if (jorchinType == 3)//find opposite
        {
            if (PlayerPrefs.GetInt("SrvNmPlyJor") <= maxGameType * 3)
                soal = "برعکس کلمه » " + kalameSoal + " «";
            else
                soal = "برعکس » " + kalameSoal + " «";

            availablesDataIndx.Add(numberedStrings[0]);
            numberedStrings.RemoveAt(0);
            answerDataId = availablesDataIndx[0];
            for (int i = Mathf.Min(dataLengh, tedadBlock) - 2; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            tedadBlock = availablesDataIndx.Count;
        }
        else if (jorchinType == 1)//find neweleman
        {
            availablesDataIndx.Add(numberedStrings[0]);
            numberedStrings.RemoveAt(0);
            answerDataId = availablesDataIndx[0];
            for (int i = Mathf.Min(dataLengh, tedadBlock) - 2; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            tedadBlock = availablesDataIndx.Count;
        }
        else if (jorchinType == 5)//find opposite con
        {
            soal = "برعکس کدام، وجود دارد؟";
            availablesDataIndx.Add(numberedStrings[0]);
            availablesDataIndx.Add(numberedStrings[1]);
            answerDataId = availablesDataIndx[0];
            answerDataId2 = availablesDataIndx[1];

            // Removing index 0 twice drops ids 0 and 1 from the candidates.
            numberedStrings.RemoveAt(0);
            numberedStrings.RemoveAt(0);
            for (int i = Mathf.Min(dataLengh, tedadBlock) - 1; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            tedadBlock = availablesDataIndx.Count;
        }
        else if (jorchinType == 10)//names and color
        {
            soal = "رنگ کدام خانه با متن همخوان نـیست؟";
            availablesDataIndx.Add(numberedStrings[0]);
            numberedStrings.RemoveAt(0);
            answerDataId = availablesDataIndx[0];
            for (int i = Mathf.Min(dataLengh, tedadBlock) - 2; i >= 0; i--)
            {
                tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                numberedStrings.RemoveAt(tmpRandom);
            }
            tedadBlock = availablesDataIndx.Count;
        }
        else if (jorchinType == 11)//different numbers of color
        {
            soal = "کدام مربع، بیشتر هست؟";
            int tedadkhanehMorakabRangi = 3;
            if (Hrd == 2)
                tedadkhanehMorakabRangi = 4;
            int morakabIndx = tedadBlock / tedadkhanehMorakabRangi - 1;
            tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
            for (int i = (tedadBlock / tedadkhanehMorakabRangi) * tedadkhanehMorakabRangi - 1; i >= 0; i--)
            {
                availablesDataIndx.Add(numberedStrings[tmpRandom]);
                if (morakabIndx == 0)
                {
                    numberedStrings.RemoveAt(tmpRandom);
                    morakabIndx = tedadBlock / tedadkhanehMorakabRangi;
                    tmpRandom = UnityEngine.Random.Range(0, numberedStrings.Count);
                }
                morakabIndx--;
            }
            answer = UnityEngine.Random.Range(0, availablesDataIndx.Count);
            availablesDataIndx.Add(availablesDataIndx[answer]);
            tedadBlock = availablesDataIndx.Count;
            answerDataId = availablesDataIndx[answer];
        }

        // Columns and cell sizes follow the final block count: up to 9 gives three columns, up to
        // 16 gives four, and more gives five.
        tedadColumn = 3;
        leftPadding = 20;
        spacing = 10;
        cellSize = 100;
        if (tedadBlock <= 9)
        {
            tedadColumn = 3;
            heightKmk = 755;
            gridPrnt.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 640);
            gridPrnt.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 575);
            gridPrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 80);
            leftPadding = 55;
            spacing = 20;
            cellSize = 165;
        }
        else if (tedadBlock > 9 && tedadBlock <= 12)
        {
            tedadColumn = 4;
            heightKmk = 670;
            gridPrnt.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 620);
            gridPrnt.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 481);
            gridPrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 10);
            leftPadding = 25;
            spacing = 15;
            cellSize = 137;
        }
        else if (tedadBlock > 12 && tedadBlock <= 16)
        {
            tedadColumn = 4;
            heightKmk = 755;
            gridPrnt.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 640);
            gridPrnt.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 579);
            gridPrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 80);
            leftPadding = 50;
            spacing = 13;
            cellSize = 125;
        }
        else if (tedadBlock > 16 && tedadBlock <= 20)
        {
            tedadColumn = 5;
            heightKmk = 720;
            gridPrnt.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 625);
            gridPrnt.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 530);
            gridPrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 60);
            leftPadding = 22;
            spacing = 10;
            cellSize = 115;
        }
        else if (tedadBlock > 20)
        {
            tedadColumn = 5;
            heightKmk = 760;
            gridPrnt.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 640);
            gridPrnt.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 585);
            gridPrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 83);
            leftPadding = 45;
            spacing = 5;
            cellSize = 105;
        }

        // Overrides each branch's leftPadding to center the row in the 650-wide grid. Example: 3
        // columns of 165 with spacing 20 span 3*185 - 20 = 535, giving (650 - 535) / 2 = 57 with
        // integer division.
        leftPadding = (650 - (tedadColumn * (cellSize + spacing) - spacing)) / 2;

        answerIds = "";
        column = 0;
        row = 0;
        countr = 0;
        // Each of the first tedadBlock children gets a random remaining id, which is then removed
        // from the pool. The pool's order therefore doesn't affect the layout, and children past
        // tedadBlock are hidden.
        for (int i = 0; i < gridPrnt.childCount; i++)
        {
            if (i < tedadBlock)
            {
                tmpRandomInx = UnityEngine.Random.Range(0, availablesDataIndx.Count);
                gridPrnt.GetChild(i).gameObject.SetActive(true);
                // The child is renamed to its id.
                gridPrnt.GetChild(i).name = availablesDataIndx[tmpRandomInx] + "";
                // Text and picture blocks in modes other than 11 get the checkerboard, and mode 11
                // gets plain white. Color blocks set their own background below.
                if (jorchinType != 11 && blockType != 2)
                {
                    if (countr % 2 == 0)
                        gridPrnt.GetChild(i).GetComponent<Image>().color = bgColor1;
                    else
                        gridPrnt.GetChild(i).GetComponent<Image>().color = bgColor2;
                }
                else if (blockType != 2)
                    gridPrnt.GetChild(i).GetComponent<Image>().color = Color.white;

                // In mode 2, an id still present more than once gets a black image. The first copy
                // placed of a pair is counted before removal and turns black. Its second copy then
                // finds only itself and stays white, as does the unpaired answer. The answer is
                // thus the only picture with no dark twin.
                if (jorchinType == 2 && availablesDataIndx.FindAll(id => id == availablesDataIndx[tmpRandomInx]).Count > 1)
                    gridPrnt.GetChild(i).GetChild(0).GetComponent<Image>().color = Color.black;
                else
                    gridPrnt.GetChild(i).GetChild(0).GetComponent<Image>().color = Color.white;

                gridPrnt.GetChild(i).GetComponent<RectTransform>().sizeDelta = new Vector2(cellSize, cellSize);
                // Positions are anchored from the top left. Example: with 3 columns, cell 165 and
                // spacing 20, the second cell of the first row sits at x = 82 + 57 + 185 = 324 and
                // y = -(82 + 20) = -102.
                gridPrnt.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(cellSize / 2 + leftPadding + column * (cellSize + spacing), -1 * (cellSize / 2 + 20 + row * (cellSize + spacing)));
                // Text blocks show child 1 with the dataSource text passed through Fa.faConvert,
                // turn Outline and Shadow off, and hide the picture child.
                if (blockType == 0)
                {
                    gridPrnt.GetChild(i).GetChild(1).gameObject.SetActive(true);
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Outline>().enabled = false;
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Shadow>().enabled = false;
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Text>().text = Fa.faConvert(dataSource[availablesDataIndx[tmpRandomInx]]);
                    gridPrnt.GetChild(i).GetChild(0).gameObject.SetActive(false);
                }
                else if (blockType == 1)
                {
                    gridPrnt.GetChild(i).GetChild(0).gameObject.SetActive(true);
                    gridPrnt.GetChild(i).GetChild(0).GetComponent<Image>().sprite = AllTasavir[availablesDataIndx[tmpRandomInx]];
                    gridPrnt.GetChild(i).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    gridPrnt.GetChild(i).GetChild(1).gameObject.SetActive(true);
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Text>().text = Fa.faConvert(availablesColor[availablesDataIndx[tmpRandomInx]].getColorName());
                    gridPrnt.GetChild(i).GetChild(0).gameObject.SetActive(false);
                    gridPrnt.GetChild(i).GetComponent<Image>().color = availablesColor[availablesDataIndx[tmpRandomInx]].getBgColor();
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Text>().color = availablesColor[availablesDataIndx[tmpRandomInx]].getTxColor();
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Outline>().enabled = true;
                    gridPrnt.GetChild(i).GetChild(1).GetComponent<Shadow>().enabled = true;
                }
                // Child indices are appended in placement order, so in modes 0 and 5 answerIds
                // gets both blocks of the answer pair.
                if (availablesDataIndx[tmpRandomInx] == answerDataId || availablesDataIndx[tmpRandomInx] == answerDataId2)
                {
                    if (answerIds.Length > 0)
                        answerIds += "," + i;
                    else
                        answerIds += "" + i;
                }
                // Remove deletes the first entry equal to the value; for a duplicated id either
                // copy is equivalent.
                availablesDataIndx.Remove(availablesDataIndx[tmpRandomInx]);

                // After tedadColumn cells the row advances, and countr restarts at the row's
                // parity so the checkerboard stays aligned for both odd and even column counts.
                column += 1;
                countr += 1;
                if (column >= tedadColumn)
                {
                    column = 0;
                    row += 1;
                    if (row % 2 == 0)
                        countr = 0;
                    else
                        countr = 1;
                }
            }
            else
            {
                gridPrnt.GetChild(i).gameObject.SetActive(false);
            }
        }

        availablesDataIndx = null;
        numberedStrings = null;
        // In modes 0 and 5 with at least 12 blocks, the two answer blocks are separated if they
        // touch. Both offsets within one cell step means horizontal, vertical or diagonal
        // neighbours. The split expects answerIds to hold two indices, which those modes place as
        // a pair.
        if ((jorchinType == 0 || jorchinType == 5) && tedadBlock >= 12)
        {
            fasele = gridPrnt.GetChild(int.Parse(answerIds.Split(',')[0])).GetComponent<RectTransform>().anchoredPosition - gridPrnt.GetChild(int.Parse(answerIds.Split(',')[1])).GetComponent<RectTransform>().anchoredPosition;
            if (Mathf.Abs(fasele.x) <= cellSize + spacing && Mathf.Abs(fasele.y) <= cellSize + spacing)
            {
                // The second answer cell's sprite and text are saved for the swap.
                Sprite s = gridPrnt.GetChild(int.Parse(answerIds.Split(',')[1])).GetChild(0).GetComponent<Image>().sprite;
                string t = gridPrnt.GetChild(int.Parse(answerIds.Split(',')[1])).GetChild(1).GetComponent<Text>().text;
                // Scanning from the last block, take the first cell that is more than one step
                // from the first answer on both axes, or at least two steps on either axis. It
                // swaps sprite and text with the second answer cell; child names and backgrounds
                // stay put. answerIds keeps the first index, takes the new one, and the method
                // returns.
                for (int i = tedadBlock - 1; i >= 0; i--)
                {
                    fasele = gridPrnt.GetChild(i).GetComponent<RectTransform>().anchoredPosition - gridPrnt.GetChild(int.Parse(answerIds.Split(',')[0])).GetComponent<RectTransform>().anchoredPosition;
                    if ((Mathf.Abs(fasele.x) > cellSize + spacing && Mathf.Abs(fasele.y) > cellSize + spacing) || (Mathf.Abs(fasele.x) >= 2 * (cellSize + spacing) || Mathf.Abs(fasele.y) >= 2 * (cellSize + spacing)))
                    {
                        gridPrnt.GetChild(int.Parse(answerIds.Split(',')[1])).GetChild(0).GetComponent<Image>().sprite = gridPrnt.GetChild(i).GetChild(0).GetComponent<Image>().sprite;
                        gridPrnt.GetChild(int.Parse(answerIds.Split(',')[1])).GetChild(1).GetComponent<Text>().text = gridPrnt.GetChild(i).GetChild(1).GetComponent<Text>().text;
                        gridPrnt.GetChild(i).GetChild(0).GetComponent<Image>().sprite = s;
                        gridPrnt.GetChild(i).GetChild(1).GetComponent<Text>().text = t;
                        answerIds = answerIds.Remove(answerIds.IndexOf(','));
                        answerIds += "," + i;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Question text built by the most recent NewJoorchin call.
    /// </summary>
    public string getSoalTx()
    {
        return soal;
    }
    /// <summary>
    /// Comma-separated grid child indices of the answer blocks, in placement order.
    /// </summary>
    public string getAnsIds()
    {
        return answerIds;
    }
    /// <summary>
    /// Block count after mode adjustments and list building, which can differ from the difficulty's
    /// base count.
    /// </summary>
    public int getTedadBlock()
    {
        return tedadBlock;
    }
    /// <summary>
    /// Layout height chosen with the grid size in NewJoorchin.
    /// </summary>
    public int getheightKmk()
    {
        return heightKmk;
    }
    /// <summary>
    /// Mode read from PlayerPrefs by the most recent NewJoorchin call.
    /// </summary>
    public int getJorchinType()
    {
        return jorchinType;
    }

    private List<GameObject> FindNeighbers(Transform gridPrnt)
    {
        return null;
    }
    /// <summary>
    /// Returns comma-separated rearrangements of a word of at least six characters, starting with
    /// characters 5 down to 0. Each later variant is added only if it differs from that reversal,
    /// so no other entry equals the answer text. Some variants repeat a character and so have seven
    /// characters.
    /// </summary>
    string arrayBarAks(string kalame, int tedadBlok)
    {
        string moved = kalame[5].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[0].ToString();
        string mojod = moved;
        string Output = "";
        Output += moved + ",";

        moved = kalame[5].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[1].ToString() + kalame[2].ToString() + kalame[0].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[5].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[0].ToString() + kalame[1].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[5].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[0].ToString() + kalame[1].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[5].ToString() + kalame[4].ToString() + kalame[2].ToString() + kalame[3].ToString() + kalame[1].ToString() + kalame[0].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[5].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[1].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[0].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[0].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[5].ToString() + kalame[4].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[0].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[5].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[0].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[5].ToString();
        if (moved != mojod)
            Output += moved + ",";

        moved = kalame[0].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[4].ToString() + kalame[5].ToString();
        if (moved != mojod)
            Output += moved + ",";

        // More variants are added when tedadBlok exceeds 9 and again when it exceeds 16, so harder
        // grids have enough entries.
        if (tedadBlok > 9)
        {
            moved = kalame[5].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[1].ToString() + kalame[2].ToString() + kalame[4].ToString() + kalame[5].ToString() + kalame[1].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[1].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[2].ToString() + kalame[1].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[1].ToString() + kalame[2].ToString() + kalame[3].ToString() + kalame[5].ToString() + kalame[4].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[2].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[1].ToString() + kalame[4].ToString() + kalame[5].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[2].ToString() + kalame[1].ToString() + kalame[0].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[5].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[5].ToString() + kalame[4].ToString() + kalame[5].ToString() + kalame[0].ToString() + kalame[1].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
        }
        if (tedadBlok > 16)
        {
            moved = kalame[5].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[1].ToString() + kalame[2].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[5].ToString() + kalame[0].ToString() + kalame[3].ToString() + kalame[2].ToString() + kalame[5].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[1].ToString() + kalame[2].ToString() + kalame[3].ToString() + kalame[5].ToString() + kalame[4].ToString() + kalame[1].ToString() + kalame[0].ToString();
            if (moved != mojod)
                Output += moved + ",";
            moved = kalame[2].ToString() + kalame[3].ToString() + kalame[4].ToString() + kalame[0].ToString() + kalame[1].ToString() + kalame[2].ToString();
            if (moved != mojod)
                Output += moved + ",";
        }

        // Drops the trailing comma. The reversal is always appended, so Output is never empty
        // here.
        Output = Output.Remove(Output.Length - 1);
        return Output;
    }
    /// <summary>
    /// Returns a random letter of the phrase, ignoring spaces, followed by every letter of the
    /// alphabet string that the phrase lacks, in reverse order, all comma-separated.
    /// </summary>
    string HarfMojod(string Ebarat)
    {
        string Tkrari = Ebarat.Replace(" ", "");
        String ans = Tkrari[UnityEngine.Random.Range(0, Tkrari.Length)] + "";
        string Hrufeft = "ابپتثجچحخدذرزسشصضعغفقکگلمنوهی";
        for (int i = Tkrari.Length - 1; i >= 0; i--)
        {
            Hrufeft = Hrufeft.Replace(Tkrari[i] + "", "");
        }
        Tkrari = "";
        for (int i = Hrufeft.Length - 1; i >= 0; i--)
        {
            if (i == 0)
                Tkrari += Hrufeft[i];
            else
                Tkrari += Hrufeft[i] + ",";
        }
        return ans + "," + Tkrari;
    }
    string HarfMojod2taee(string Ebarat)
    {
        // Collects the phrase's distinct letters, without spaces, scanning from the end.
        string Tkrari = Ebarat.Replace(" ", "");
        string mojod = "";
        for (int i = Tkrari.Length - 1; i >= 0; i--)
        {
            if (!mojod.Contains(Tkrari[i]))
                mojod += Tkrari[i];
        }
        String ans = mojod[UnityEngine.Random.Range(0, mojod.Length)] + "";
        mojod = mojod.Replace(ans + "", "");
        // The first entry is two different letters of the phrase separated by a space, e.g. "a b".
        // The Remove keeps only its first letter, which is added back so it can also be paired
        // with missing letters. The phrase needs at least two distinct letters, or the second draw
        // indexes an empty string.
        String ostsnag = ans + " " + mojod[UnityEngine.Random.Range(0, mojod.Length)];
        mojod = mojod + ostsnag.Remove(ostsnag.Length - 2);
        // Letters of the alphabet string that do not occur in the phrase.
        string baghimande = "ابپتثجچحخدذرزسشصضعغفقکگلمنوهی";
        for (int i = Tkrari.Length - 1; i >= 0; i--)
            baghimande = baghimande.Replace(Tkrari[i] + "", "");

        int tedadMojod = 0;
        char gheryeMojod = mojod[UnityEngine.Random.Range(0, mojod.Length)];
        mojod = mojod.Replace(gheryeMojod + "", "");
        string Hrufeft = "";
        // Each missing letter is paired with the current present letter, and the parity of i flips
        // their order. After every two pairs a new present letter is drawn and removed. Once none
        // remain, a random missing letter is used instead. The last pair (i = 0) has no trailing
        // comma.
        for (int i = baghimande.Length - 1; i >= 0; i--)
        {
            if (i == 0)
                Hrufeft += baghimande[i] + " " + gheryeMojod;
            else if (i % 2 == 0)
                Hrufeft += baghimande[i] + " " + gheryeMojod + ",";
            else
                Hrufeft += gheryeMojod + " " + baghimande[i] + ",";
            tedadMojod += 1;
            if (tedadMojod >= 2)
            {
                tedadMojod = 0;
                if (mojod.Length > 0)
                {
                    gheryeMojod = mojod[UnityEngine.Random.Range(0, mojod.Length)];
                    mojod = mojod.Replace(gheryeMojod + "", "");
                }
                else
                    gheryeMojod = baghimande[UnityEngine.Random.Range(0, baghimande.Length)];
            }
        }
        return ostsnag + "," + Hrufeft;
    }
    /// <summary>
    /// The first entry is a random letter from a shorter alphabet string that the phrase lacks; at
    /// least one such letter must exist. The phrase's distinct letters, collected from the end,
    /// follow.
    /// </summary>
    string HarfeEzafe(string Ebarat)
    {
        string mojod = Ebarat.Replace(" ", "");
        string Aksheye = "ابپتجچحخدرزسشفقکگلمنوهی";
        for (int i = mojod.Length - 1; i >= 0; i--)
        {
            Aksheye = Aksheye.Replace(mojod[i] + "", "");
        }
        String ans = Aksheye[UnityEngine.Random.Range(0, Aksheye.Length)] + "";

        string Harafe = "";
        for (int i = mojod.Length - 1; i >= 0; i--)
        {
            if (!Harafe.Contains(mojod[i]))
            {
                Harafe += mojod[i] + ",";
            }
        }
        // Drops the trailing comma. The phrase is non-empty, so at least one letter was added.
        Harafe = Harafe.Remove(Harafe.Length - 1);
        return ans + "," + Harafe;
    }

    /// <summary>
    /// The first two entries are two distinct random letters in both orders, e.g. "xy" and "yx".
    /// The rest pair a random letter with a trailing letter that starts as the first entry's second
    /// letter and changes every two entries. Each trailing letter chosen leaves the pool. The loop
    /// count is fixed from the pool size before the loop, though the pool shrinks as it runs.
    /// </summary>
    string barAksesh()
    {
        string output = "";
        string Aksheye = "ابپتثجچحخدذرزسشصضعغفقکگلمنوهی";
        int indx = UnityEngine.Random.Range(0, Aksheye.Length);
        char moved = Aksheye[indx];
        Aksheye = Aksheye.Replace(moved + "", "");
        indx = UnityEngine.Random.Range(0, Aksheye.Length);
        char mojod = Aksheye[indx];
        output += moved.ToString() + mojod + "," + mojod + moved + ",";

        int tedadMojod = 0;
        moved = mojod;
        Aksheye = Aksheye.Replace(moved + "", "");
        for (int i = Aksheye.Length - 1; i >= 0; i--)
        {
            if (i == 0)
                output += Aksheye[UnityEngine.Random.Range(0, Aksheye.Length)] + "" + moved;
            else
                output += Aksheye[UnityEngine.Random.Range(0, Aksheye.Length)] + "" + moved + ",";

            tedadMojod += 1;
            if (tedadMojod >= 2)
            {
                tedadMojod = 0;
                moved = Aksheye[UnityEngine.Random.Range(0, Aksheye.Length)];
                Aksheye = Aksheye.Replace(moved + "", "");
            }
        }
        return output;
    }
    /// <summary>
    /// Letters 'A' to 'R' stand for indices 0 to 17 of colors and colorsName (letter - 65). The
    /// first block names its text color, and every later block names its background. Backgrounds
    /// never repeat, each text color is used at most once, and a block's text never shares its
    /// background color. Example: 1 + 16 = 17 blocks.
    /// </summary>
    void arrangColor(int tedad)
    {
        string remainColors = "ABCDEFGHIJKLMNOPQR";
        string levelColors = remainColors;
        availablesColor = new List<ColoredBlock>();

        // colors.Length equals the 18 letters here, so the first draw covers the whole string.
        char movedBg = remainColors[UnityEngine.Random.Range(0, colors.Length)];
        remainColors = remainColors.Replace(movedBg + "", "");
        char movedTx = remainColors[UnityEngine.Random.Range(0, remainColors.Length)];
        availablesColor.Add(new ColoredBlock(this.colors[movedBg - 65], this.colors[movedTx - 65], colorsName[movedTx - 65]));
        remainColors = remainColors.Replace(movedTx + "", "");
        levelColors = levelColors.Replace(movedTx + "", "");

        for (int i = remainColors.Length - 1; i >= 0; i--)
        {
            movedBg = remainColors[UnityEngine.Random.Range(0, remainColors.Length)];
            remainColors = remainColors.Replace(movedBg + "", "");
            // fix keeps levelColors as it was before movedBg is removed. movedBg is thus excluded
            // only from this block's text draw, then restored if it had not yet been used as a
            // text color.
            string fix = levelColors;
            levelColors = levelColors.Replace(movedBg + "", "");
            movedTx = levelColors[UnityEngine.Random.Range(0, levelColors.Length)];
            availablesColor.Add(new ColoredBlock(this.colors[movedBg - 65], this.colors[movedTx - 65], colorsName[movedBg - 65]));
            levelColors = levelColors.Replace(movedTx + "", "");
            if (fix.IndexOf(movedBg) >= 0)
                levelColors += movedBg + "";
        }
    }
}
