/*
 * Supplies fixed Persian text and display values for a Unity game: day labels, names, notification
 * strings, item descriptions and one long delimited script for each index from 0 to 13. Each
 * lookup is either an if/else chain on an integer or a plain array index, and almost every value
 * returned is built from literals. FamilData is the method whose call order matters: it writes the
 * bgColor and SpeakScal fields, and SpeakScale later reports only what the latest FamilData call
 * stored. getNotif likewise leaves its latest result in the Notif field.
 */
using UnityEngine;

/// <summary>
/// Keeps its lookup data as instance members, so each instance has its own mutable bgColor,
/// SpeakScal and Notif, and two instances do not see each other's FamilData or getNotif results.
/// The public arrays lebasIds and carIds and the string userNames are also per instance and
/// writable, so a change made through one instance affects only that instance. Apart from
/// SpeakScale, which reads stored state, the methods build their result only from their argument
/// and constant data, so the same argument gives an equal result on every call.
/// </summary>
public class Familly
{
    /// <summary>
    /// Notif receives each string that getNotif returns, so it always matches the latest result of
    /// that method; before the first getNotif call it holds null, the default for a string field.
    /// </summary>
    private string jomlatAkhr, secrets, TekeKalam, Notif;
    /// <summary>
    /// Starts at 0, the default for a float field, and changes only inside FamilData. SpeakScale
    /// returns it unchanged, so reading the scale before any FamilData call with an index from 0 to
    /// 13 yields 0.
    /// </summary>
    private float SpeakScal;

    /// <summary>
    /// Turns an integer index into a Persian day label. Ids 1 to 19 read Days directly, id 0 has a
    /// literal of its own, and ids 20 to 68 are built from a tens prefix plus an entry from Days.
    /// The standalone tens words sit at ids 29, 39, 49 and 59, one below the round numbers, and the
    /// compound ids after each of them start again at Days[0]. Only ids 0 to 68 are valid; the
    /// branches are tested in order and the final else handles everything the ranges above do not
    /// catch.
    /// </summary>
    public string getDay(int id)
    {
        // Index 0 gets its own literal instead of Days[0]. Days[0] is reached only through the
        // compound branches, for ids 20, 30, 40, 50 and 60.
        if(id == 0)
        {
            return "اول";
        }
        else if(id > 19 && id < 29)
        {
            // Ids 20 to 28 subtract 20, so they read Days[0] through Days[8]; for example id 23
            // gives the prefix followed by Days[3]. The prefix literal already ends in a space, so
            // the Days entry is appended with no separator added here. The test excludes 29, which
            // has its own branch next.
            return "بیست و " + Days[id - 20];
        }
        else if (id == 29)
        {
            // Id 29 sits between the twenties range and the thirties range and returns a single
            // tens word with nothing taken from Days; ids 39, 49 and 59 follow the same pattern
            // further down.
            return "سی";
        }
        else if (id > 29 && id < 39)
        {
            // Ids 30 to 38 read Days[id - 30], so id 30 uses Days[0] and id 38 uses Days[8]. The
            // same subtract-the-decade rule repeats for the forties, fifties and sixties.
            return "سی و " + Days[id - 30];
        }
        else if (id == 39)
        {
            // Standalone word for id 39, the boundary between the thirties branch and the forties
            // branch.
            return "چهل";
        }
        else if (id > 39 && id < 49)
        {
            // Worked example: id 45 passes the test 39 < 45 < 49 and returns the prefix plus
            // Days[45 - 40], which is Days[5].
            return "چهل و " + Days[id - 40];
        }
        else if (id == 49)
        {
            return "پنجاه";
        }
        else if (id > 49 && id < 59)
        {
            // Ids 50 to 58 map to Days[0] through Days[8] in the same way, after id 49 took the
            // standalone word.
            return "پنجاه و " + Days[id - 50];
        }
        else if (id == 59)
        {
            // Standalone word for id 59; it is the last standalone tens word this method produces.
            return "شصت";
        }
        else if (id > 59 && id < 69)
        {
            // Ids 60 to 68 form the last compound range; id 68 reads Days[8], the highest index
            // any compound branch ever uses, so Days[9] to Days[19] are reached only by the direct
            // lookup below.
            return "شصت و " + Days[id - 60];
        }
        else
        {
            // Reached by ids 1 to 19, which index Days directly, and by every id outside 0 to 68.
            // Days holds 20 entries, so id 19 returns the last one, while a negative id or any id
            // of 69 and above throws IndexOutOfRangeException at this lookup.
            return Days[id];
        }
    }

    /// <summary>
    /// Plain index into the 16-entry Names array: ids 0 to 15 return entries, and any other id
    /// throws IndexOutOfRangeException. No other method in the class reads Names.
    /// </summary>
    public string getName(int id)
    {
        return Names[id];
    }

    /// <summary>
    /// Selects display settings for indexes 0 to 13 and returns them as a tuple. Instead of using
    /// locals, each branch writes the instance fields bgColor and SpeakScal, and the return reads
    /// those fields back, so the call also changes what SpeakScale reports afterward. For an index
    /// outside 0 to 13 no branch runs and the tuple carries whatever the fields already hold: on a
    /// new instance that is scale 0 with the field's initial color, and after earlier calls it is
    /// the values of the last valid index.
    /// </summary>
    public (string, float, Color) FamilData(int fsl)
    {
        // Every branch assigns both fields, so after any call with an index from 0 to 13 neither
        // field keeps a value left by an earlier call.
        if (fsl == 0)
        {
            // Color32 stores each channel as a byte from 0 to 255. At the return statement Unity's
            // implicit conversion to Color divides each channel by 255, so 0xea (234) becomes
            // about 0.918 and the alpha 0xff becomes 1.
            bgColor = new Color32(0xea, 0xdb, 0xb8, 0xff);
            SpeakScal = 0.75f;
        }
        else if (fsl == 1)
        {
            // Index 1 uses the same color bytes as index 9; only the scale differs, 0.75 here
            // against 0.83 there.
            bgColor = new Color32(0xdf, 0x8a, 0x69, 0xff);
            SpeakScal = 0.75f;
        }
        else if (fsl == 2)
        {
            bgColor = new Color32(0xce, 0xdd, 0x99, 0xff);
            // Indexes 2, 3 and 10 all use a scale of 0.85, each with a different color.
            SpeakScal = 0.85f;
        }
        else if (fsl == 3)
        {
            bgColor = new Color32(0x9e, 0xbf, 0xd8, 0xff);
            SpeakScal = 0.85f;
        }
        else if (fsl == 4)
        {
            bgColor = new Color32(0xdd, 0xb9, 0xcc, 0xff);
            // One of the two negative scales in this table, alongside -1 for index 6; every other
            // index uses a value from 0.75 to 0.95. SpeakScale passes the sign through unchanged.
            SpeakScal = -0.75f;
        }
        else if (fsl == 5)
        {
            bgColor = new Color32(0xc2, 0xaa, 0x89, 0xff);
            SpeakScal = 0.95f;
        }
        else if (fsl == 6)
        {
            bgColor = new Color32(0x7d, 0xbd, 0xc3, 0xff);
            // The only scale with magnitude 1; together with index 4 it is one of the two negative
            // values.
            SpeakScal = -1f;
        }
        else if (fsl == 7)
        {
            bgColor = new Color32(0xd0, 0xaf, 0x86, 0xff);
            SpeakScal = 0.9f;
        }
        else if (fsl == 8)
        {
            bgColor = new Color32(0x8a, 0xc4, 0x1f, 0xff);
            SpeakScal = 0.95f;
        }
        else if (fsl == 9)
        {
            // Same color as index 1 with a scale of 0.83, a value no other index uses.
            bgColor = new Color32(0xdf, 0x8a, 0x69, 0xff);
            SpeakScal = 0.83f;
        }
        else if (fsl == 10)
        {
            bgColor = new Color32(0xd0, 0xc8, 0xb7, 0xff);
            SpeakScal = 0.85f;
        }
        else if (fsl == 11)
        {
            bgColor = new Color32(0x4c, 0xd0, 0xf9, 0xff);
            SpeakScal = 0.75f;
        }
        else if (fsl == 12)
        {
            bgColor = new Color32(0xdf, 0xd6, 0xbe, 0xff);
            SpeakScal = 0.75f;
        }
        else if (fsl == 13)
        {
            // Index 13 repeats index 5 exactly, color and scale alike, so the two indexes return
            // equal tuples.
            bgColor = new Color32(0xc2, 0xaa, 0x89, 0xff);
            SpeakScal = 0.95f;
        }
        // The first element is the same literal for every index, so only the scale and the color
        // vary with fsl. The Color32 field becomes a Color through the implicit conversion as the
        // tuple is built.
        return ("itmTest0", SpeakScal, bgColor);
    }

    /// <summary>
    /// Returns the scale stored by the latest FamilData call that had an index from 0 to 13, or 0
    /// if there has been none. It takes no index, so it reflects a given index only when FamilData
    /// was called with that index most recently.
    /// </summary>
    public float SpeakScale()
    {
        return SpeakScal;
    }

    /// <summary>
    /// Maps an id to one notification string made of three parts joined by '+': two lines of text
    /// and a key, notify_akrm, notify_bibi or notify_daee. Ids 0 to 5 each have their own text, two
    /// ids per key in that order, and every other id, negative ones included, returns the fallback.
    /// Each branch returns an assignment expression, so the result is also left in the Notif field.
    /// </summary>
    public string getNotif(int id)
    {
        if (id == 0)
        {
            // An assignment expression evaluates to the value assigned, so this one statement both
            // stores the string in Notif and returns it. Splitting any of these strings on '+'
            // gives exactly three pieces, since none of the text lines contains a '+'.
            return Notif = "واااا هوشنگ بیا دیگه+دیگه برام نامه عاشقانه نمیفرستی!+notify_akrm";
        }
        else if (id == 1)
        {
            return Notif = "پس کجایی هوشنگ؟+همه فامیل میگن پس کو این داماد+notify_akrm";
        }
        else if (id == 2)
        {
            return Notif = "کجا در رفتی ننه؟+بدو بیا ...+notify_bibi";
        }
        else if (id == 3)
        {
            return Notif = "کجایی شادوماد!!+تو هم مثه بچه خودم میمونی+notify_bibi";
        }
        else if (id == 4)
        {
            return Notif = "آقا داماد خبری ازت نیست؟+توی عاشقی نباید کم بیاری!+notify_daee";
        }
        else if (id == 5)
        {
            return Notif = "مجلس خواستگاری بدون داماد!!+بیا که دورهمی داریم...!+notify_daee";
        }
        else
        {
            // Fallback for every id other than 0 to 5, including negatives and large values; it
            // also ends in notify_akrm, so that key appears in three of the seven strings.
            return Notif = "پس کجایی هوشنگ؟+بیا به همه عشقو ثابت کنیم+notify_akrm";
        }
    }

    /// <summary>
    /// Returns a (title, description) pair for an item id. Ids 101 to 104 are those listed in
    /// carIds and 201 to 204, 301 and 302 are those in lebasIds; 100, 200 and 300 also have
    /// entries, with 200 and 300 sharing one. Descriptions are multi-line strings assembled from
    /// literals and "\n" pieces, and they are display text only: nothing in this method applies any
    /// effect they describe. An id with no branch returns two empty strings, never null.
    /// </summary>
    public (string, string) getSkinsExplain(int id)
    {
        // Both 200 and 300 get the same pair; its description has no opening sentence, just a
        // space and two newlines before the label line.
        if (id == 200 || id == 300)
        {
            return ("لباس ساده", " \n" +
                          "\n" +
                          "ویژگی " + " :ــــــــ");
        }
        else if (id == 201)
        {
            // Lines are joined with explicit "\n" pieces; the doubled "\n" leaves an empty line
            // between the opening sentence and the labeled section that follows.
            return ("لباس ملک الشعرا", "این لباس از فردوسی به یادگار مانده؛\n" +
                                    "\n" +
                                    "ویژگی:" + "\n" +
                                    "با پوشیدن این لباس یک امتیاز بیشتر از" + "\n" +
                                    "سوالات ادبیات میگیری");
        }
        else if (id == 202)
        {
            // Unlike 201 and 203, this entry puts no empty line between the opening lines and the
            // labeled section; the guillemets » and « are separate literals placed around a
            // phrase.
            return ("لباس آی کیو", "این لباس توسط یک دانشمند مرموز" + "\n" +
                                "ساخته شده و باعث افزایش هوش میشه" + "\n" +
                                "ویژگی:" + "\n" +
                                "با پوشیدن این لباس 10 درصد امتیاز زمان" + "\n" +
                                " بیشتر، از سوالات علم و تکنولوژی در" + "\n" +
                                "مراحل " + "»ساعت شنی " + "«میگیری");
        }
        else if (id == 203)
        {
            // This description contains a '+' inside its text (before the 1), something the
            // '+'-delimited strings of getNotif and GetChatDataFsl never do.
            return ("لباس مارکوپولو", "وقت سفر به مکانهای ناشناخته هست ؛" +
                                    "\n" +
                                    "\n" +
                                    "ویژگی:" +
                                    "\n" +
                                    "با پوشیدن این لباس" + "» امتیاز سرعت " + "«\n" +
                                    "بدست آمده از سوالات جغرافیا +1 بیشتر" + "\n" +
                                    "میشه");
        }
        else if (id == 204)
        {
            return ("لباس آقای گل", "یه پاس و توی دروازه.. گـُل گـُل گـــــُل!!" +
                                    "\n" +
                                    "\n" +
                                    "ویژگی:" +
                                    "\n" +
                                    "با این لباس آیتم های اضافی بدست آمده،" + "\n" +
                                    "به سکه برد مرحله اضافه میشه) در مراحلی" +
                                    "\n" +
                                    "که ورزش جزو دو موضوع مرحله باشه(");
        }
        else if (id == 301)
        {
            // Each displayed line is its own literal with a separate "\n" literal between them, so
            // the line breaks in the result follow those pieces exactly.
            return ("لباس تاج ملوک", "این لباس از دل تاریخ و از زمان قاجار" +
                                    "\n" +
                                    "بدست آمده؛" +
                                    "\n" +
                                    "ویژگی:" +
                                    "\n" +
                                    "با پوشیدن این لباس با پاسخ غلط به" +
                                    "\n" +
                                    "سوالات تاریخ، در مراحل موشک، فقط یک" +
                                    "\n" +
                                    "خانه از موشک خالی میشه");
        }
        else if (id == 302)
        {
            // Like the entry for 203, this text holds a '+' before a 1 and guillemets as separate
            // literals around a phrase.
            return ("لباس آوازه خان", "بوم بووووم.. وقت ترکوندنه.." + "\n" +
                                    "آآآآ ماشالاااا..." +
                                    "\n" +
                                    "ویژگی:" +
                                    "\n" +
                                    "با پوشیدن این لباس" + "» امتیاز توالی " + "«" + "\n" +
                                    "بدست آمده از سوالات موسیقی +1 بیشتر" + "\n" +
                                    "میشه");
        }
        else if (id == 100)
        {
            // Entries 100 to 104 contain only descriptive lines, with no labeled section like the
            // ones in the 200 and 300 ranges. Id 100 has an entry here although carIds lists only
            // 101 to 104.
            return ("تاکسی خطی", "میدون اول یه نفر.. بدو که حرکتیماااا ؛" + "\n" +
                              "تا زمانی که با تاکسی بری خواستگاری یک" + "\n" +
                              "سکه از سکه برد مرحله کم میشه");
        }
        else if (id == 101)
        {
            return ("رخش سفید", "درسته پیکان خیلی ماشین خشکیه ولی" + "\n" +
                              "از موتور که راحت تره ؛" + "\n" +
                              "باربند میبندیم و رختخواب رو میذاریم" + "\n" +
                              "روشو میریم سفر");
        }
        else if (id == 102)
        {
            return ("بی ترمز", "عقب نیسان رو میکنی پر هندونه و توی" + "\n" +
                             "بلندگو داد میزنی بدو بدو هندونه تازه" + "\n" +
                             "دارم!" + "\n" +
                             "برین کنار که بی ترمز اومد");
        }
        else if (id == 103)
        {
            return ("مینی بوس", "وقتشه همه دوستان و هم ولایتی ها رو" + "\n" +
                              "جمع کنیم و توی مینی بوس با رقص و" + "\n" +
                              "شادی بریم سفر");
        }
        else if (id == 104)
        {
            return ("صورتی جذاب", "با این ژیان خاص مدتها توی سیرک برنامه" +
                                "\n" +
                                "اجرا میکردن ؛ حسابی طرفدار داره و" + "\n" +
                                "هر کسی دوست داره داشته باشدش");
        }
        else
        {
            // Any id without a branch, such as 205 or -1, yields two empty strings, so the tuple
            // elements are never null.
            return ("", "");
        }
    }

    /// <summary>
    /// Lists 201 to 204, 301 and 302, each of which has an entry in getSkinsExplain. The order is
    /// 201, 302, 202, 301, 203, 204 rather than sorted, so any loop over the array meets them in
    /// that sequence. 200 and 300, which also have entries, are not in the list.
    /// </summary>
    public int[] lebasIds = new int[] { 201, 302, 202, 301, 203, 204 };
    /// <summary>
    /// The four ids 101 to 104 in ascending order; each has a description in getSkinsExplain, and
    /// 100, which also has one, is not included.
    /// </summary>
    public int[] carIds = new int[] { 101, 102, 103, 104 };
    /// <summary>
    /// A single public string of names joined by '_', with no separator at the start or end; no
    /// name contains '_', so splitting on it yields exactly one name per piece.
    /// </summary>
    public string userNames = "علی_شهلا_سحر_غزل_آرش_احمد_آرزو_داریوش_فاطمه_فاطی_مینا_هادی_هانیه_زهرا_رضا_دریا_سمیه_زینب_شیما_شادی_نفس_زری_مهدی_وحید_سارا_رویا_عسل_بهار_مجید_گلی_هوشنگ_سعید_محبوبه_سام_سامان_سالار_حامد_اکرم_نازی_نازنین_پریا_کوروش_بهادر_بهروز_بهرام_ندا_کامران_لیلا";
    /// <summary>
    /// Sixteen entries read only by getName, where index i is the entry returned for id i.
    /// </summary>
    private string[] Names = new string[] { "عمو اسی", "بی بی گل", "دایی بهادر", "عمو نصرت", "عمه شهلا", "دایی بیژن", "عمو حشمت", "دایی استوار", "عمو صمد", "پدر اکرم", "دایی جلال", "خاله شوکت", "عمو چنگیز", "دایی خسرو", "عمه ملوک", "عمو غلام" };
    /// <summary>
    /// Twenty entries, indexes 0 to 19. getDay reads indexes 1 to 19 directly and 0 to 8 inside its
    /// compound branches, so every entry is reachable; readonly fixes the array reference but not
    /// the contents of its elements.
    /// </summary>
    private readonly string[] Days = new string[] { "یکم", "دوم", "سوم", "چهارم", "پنجم", "ششم", "هفتم", "هشتم", "نهم", "دهم", "یازده", "دوازده", "سیزده", "چهارده", "پانزده", "شانزده", "هفده", "هجده", "نوزده", "بیست" };
    /// <summary>
    /// Initial color, which no FamilData branch assigns; it is returned only when FamilData gets an
    /// index outside 0 to 13 before any call with a valid index.
    /// </summary>
    private Color32 bgColor = new Color32(0x9b, 0xd8, 0x06, 0xff);

    /// <summary>
    /// Returns the whole script for an index from 0 to 13 as one string, or an empty string
    /// otherwise; nothing is parsed here. Records end with '#', a record that closes a block ends
    /// with '@' instead, and the final record of each script has no terminator. Each record has 15
    /// fields separated by '+', with spaces around the '+' between the first thirteen fields but
    /// not before the last two, so pieces split on '+' carry padding. None of '+', '#' or '@'
    /// appears inside a text field.
    /// </summary>
    public string GetChatDataFsl(int fsl)
    {
        if (fsl == 0)
        {
            // Fields counted from one: 1 to 3 hold names or null; 4 is 0, 1 or 2; 5 is seeLeft or
            // seeRight; 6 to 8 are Nothing; 9 is NoImage or X*Y, such as 0*1 here; 10 is NoImage
            // or a place such as anbari or kitchen; 11 is a trigger; 12 is sound; 13 is the block
            // number; 14 is the text; 15 is a common closing word, or another phrase on some Later
            // and LaterEnd records. This script's blocks are numbered 0, 2, 3 and 100.
            return "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سام علیکم.. خوش اومدین+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +پس شومایی که خاطر خواه نور چشمی ما شدی+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بله با اجازه شما، ما عـــاشق ...+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +نفهمیدم چی شد؟!!!+خالی#" +
                   "Akrm + Famil0 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +عمو.. منظور آقا هوشنگ اینه که ...+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +به به چشمم روشن... عمو جون! شما برو از توی آشپزخونه سینی چایی رو بیار+خالی@" +
                   "Famil0 + null + Hoosh + 0 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 2 +خــب.. آقا هوشنگ، آشپزیت چطوره؟+خالی#" +
                   "Famil0 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 2 +بد نیست عمو جان.. چطور مگه؟+خالی#" +
                   "Famil0 + null + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NewLocation + sound + 2 +بزودی متوجه میشی...+خالی#" +
                   "Akrm + null + Hoosh + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 2 +اکرم به دادم برس یعنی عموت چیکارم داره!+خالی#" +
                   "Akrm + null + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + anbari + LaterEnd + sound + 2 +والا به منم چیزی نگفته..+روز بعد@" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 3 +خب خب.. امروز آقاهوشنگ قراره برامون ماهی کباب کنی+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 3 +اما من که...+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeRight " + " + Nothing + Nothing + Nothing + 0*1 + NoImage + Later + sound + 3 +باشه خان عمو! شما فقط ماهی رو به من نشون بده+سه ساعت بعد#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + 0*2 + NoImage + NoTrigger + sound + 3 +باریکلا... اکرم این آقا هوشنگ چه کرد با دل ما.. عجب کبابی!+خالی#" +
                   "Akrm + null + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +وای هوشنگ نمیدونستم آشپزیت هم خوبه! همه دارن تعریف میکن ازت+خالی#" +
                   "Akrm + null + Hoosh + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +هورررا.. اکرم این اولین باری بود ماهی کباب میکردم ولی نباید کم میاوردم..+خالی#" +
                   "Akrm + null + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 3 +وای کارت عالی بود...+روز بعد@" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +انتظار نداشتم!! خوب جواب دادی، یادت باشه بازم بیای برامون ماهی کباب کنی+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +به روی چشم عمو...+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم خوشت اومد چه طوفانی شروع کردم؟+خالی#" +
                   "Akrm + Famil0 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وااا چهار تا سوال جواب دادیا+خالی";
        }
        else if (fsl == 1)
        {
            // Index 1's script has seven blocks, 0, 1, 2, 4, 6, 8 and 100. Block 1 ends on a plain
            // record, not a LaterEnd one. Block 0 holds a Later trigger whose last field is still
            // the common word, while the Later in block 2 carries its own phrase. The pieces "Akrm
            // + null + " and "Famil1 + ..." are separate literals that join into the usual layout.
            // After each of its two LeftEnter records, the next record has a different name in its
            // first slot.
            return "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام خوش اومدین بچه های عزیزم+خالی#" +
                   "Akrm + Famil1 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +اکرم اون فنجون های گل گاو زبون رو از روی میز بیار ننه+خالی#" +
                   "Akrm + Famil1 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + Later + sound + 0 +چشم بی بی جونم+خالی#" +
                   "Famil1 + null + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +یاد جوونی بخیر ..منم یه روزی مثل شما عاشق بودم+خالی#" +
                   "Famil1 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بی بی.. یکم از قدیما برامون تعریف میکنید؟+خالی#" +
                   "Famil1 + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +باشه برا بعد فعلا کلی کار داریم..+خالی@" +
                   "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 1 +اون قدیما همیشه پدر بزرگت برام نامه عاشقانه مینوشت+خالی#" +
                   "Akrm + Famil1 + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 1 +چه رمانتیک ...+خالی#" +
                   "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 1 +آره ننه اون موقع ها که »تلگمار« و »ایساگروم« نبود+خالی#" +
                   "Akrm + Famil1 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 1 +بی بی.. شوهرتون چی توی نامه ها مینوشت؟+خالی#" +
                   "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 1 +خب دیگه فضولی بسه ... بگردید مهره های تسبیح رو پیدا کنید+خالی@" +
                   "Akrm + null + " + "Famil1 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 2 +هوشنگ پسر خوبیه ها ولی چرا تیپش اینجوری+خالی#" +
                   "Akrm + null + " + "Famil1 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 2 +چی بگم بی بی... نمیدونم پول خریدش رو نداره یا اهل تیپ زدن نیست!+خالی#" +
                   "Akrm + null + " + "Famil1 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + Later + sound + 2 +غصه نخور ننه درست میشه..+چند دقیقه بعد#" +
                   "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 2 +آقا هوشنگ نمیخوای یکم به ظاهرت برسی؟ ماشینم که نداری+خالی#" +
                   "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 2 +مهم دلمه که برای تو می تپه+خالی#" +
                   "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 2 +وااای مرسی .. چه عاشقانه...+خالی#" +
                   "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 2 +ناراحت نباش یه کاری میکنم همه انگشت به دهان بمونن+روز بعد@" +
                   "Famil1 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 4 +بی بی گلوم خشک شد با اجازتون یکم آب بخورم+خالی#" +
                   "Famil1 + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 4 +بخور ننه.. لیوان آب رو میزه+خالی#" +
                   "Famil1 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + 1*1 + NoImage + LeftEnter + sound + 4 +آخیـــش تشنم بودا...این چیه توی لیوان؟؟!!+خالی#" +
                   "Akrm + Famil1 + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 4 +وااای بی بی دوباره دندونات رو گذاشتی توی لیوان؟!+خالی#" +
                   "Akrm + Famil1 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 4 +چــــی؟ دندونای بی بی؟+خالی#" +
                   "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 4 +اشکال نداره پسرم تازه شسته بودمشون+خالی#" +
                   "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 4 +اَخخخ!!!+روز بعد@" +
                   "Akrm + Famil0 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +صابخـــونه .. بی بی مهمون نمیخوای+خالی#" +
                   "Akrm + Famil0 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +بفرما عمو جون خوش اومدی.. بی بی توی آشپزخونه هست+خالی#" +
                   "Akrm + Famil0 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +عمو.. تا بی بی نیومده یکم از گذشته بی بی برامون تعریف میکنی؟+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +بله عمو جون، از خوب کسی پرسیدی.. گذشته بی بی پر از اتفاقات شنیدنیه+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + 1*2 + NoImage + NoTrigger + sound + 6 +بعد از مرگ مشکوک شازده، بی بی با کاراگاه علوی که مسئول پرونده شازده بود ازدواج میکنه+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + 1*2 + NoImage + NoTrigger + sound + 6 +و در همون زمان پرونده به یکباره و به طرز عجیبی بسته میشه! این معما تا به امروز حل نشده باقی مونده..+خالی#" +
                   "Akrm + Famil0 + Hoosh + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +یعنی بی بی شوهر خودش رو کشته؟؟!+خالی#" +
                   "Akrm + Famil0 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LeftEnter + sound + 6 +زبونتو گاز بگیر بچه!!+خالی#" +
                   "Famil1 + null + Famil0 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +اسی ذلیل مرده چی داری توی گوش این بچه ها میخونی؟+خالی#" +
                   "Famil1 + null + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 6 +هیچی بی بی .. یکم داشتم نصیحتشون میکردم، با اجازتون من دیگه برم..+روز بعد@" +
                   "Akrm + null + Famil1 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 8 +اکرم ننه یکم بیشتر به خودت برس .. هر روز همین لباس تنت هست+خالی#" +
                   "Akrm + null + Famil1 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 8 +بی بی.. هوشنگ اصلا اهل تجملات نیس+خالی#" +
                   "Akrm + null + Famil1 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 8 +باشه ننه جون ولی تو سعی کن همیشه خوش پوش باشی+خالی#" +
                   "Akrm + null + Famil1 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 8 +چشم بی بی جون خوشگلم.. ممنون حواست بهم هست+روز بعد@" +
                   "Akrm + Famil1 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آفرین ننه !! معلومه جوان با عرضه ای هستی، خدا بیامرز شازده هم مرد با عرضه ای بود+خالی#" +
                   "Akrm + Famil1 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ممنون بی بی ، سایه تون کم نشه+خالی#" +
                   "Akrm + Famil1 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم ببین بی بی هم از من خوشش اومده+خالی#" +
                   "Akrm + Famil1 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خب حالا خودتو لوس نکن! ولی شانس هم باهات یار بودااا..+خالی";
        }
        else if (fsl == 2)
        {
            // Index 2's script runs through blocks 0, 3, 6, 9, 12, 15, 18 and 100, and each block
            // between the first and the last ends with a LaterEnd record whose last field differs
            // from the common word. Its ninth fields use 2*1 to 2*4, the first number matching the
            // script index as in scripts 0 and 1. In block 9 the record after NewLocation keeps
            // NoImage in the tenth field and sets 2*2 in the ninth.
            return "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلامی چو بوی خوش آشنایی.. عزیزانم به کلبه شاعرانه من خوش آمدید+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وااای ممنون دایی خوش ذوق و هنرمندم+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +در حضور دایی، آدم دوست داره دو بیت شعر بخونه+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بخون پسرم! چرا که نه...+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +الا یا ایها الساقی... امممم.. آخ ببخشید بقیه اش رو یادم رفت..+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +امیدوارم همه کارهات مثل شعر خوندنت نباشه..خــب، بریم سراغ کار خودمون+خالی@" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +اکرم دایی.. ببین اون کراوات آبی منو پیدا میکنی+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +دیروز که با پسر عموت اومدید اینجا همه چیز رو بهم ریخته+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NewLocation + sound + 3 +الان میگردم براتون پیداش میکنم+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 3 +اکرم خانم! پسر عموت کیه؟ با هم کافی شاپم میرید؟+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 3 +خب حالا غیرتی نشو!! اون پسر عموی فسقلی و شیطونم فقط 7 سالشه+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 3 +آخخخ ببخشید.. همونی که خونه بابات روی طاقچه میرقصید؟+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 3 +آره خودشه .. از در و دیوار بالا میره...+روز بعد@" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +خب بچه ها.. من باید برم مجلس نامزدی پسر اختر خانوم+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +بــه بــه دایی هنرمندم.. ایشالا مثل همیشه مجلسو میترکونید+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 6 +آره بزن و بکوبه.. فقط نمیدونم چرا نمیتونم گره کراوات آبیه رو ببندم+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + 2*1 + NoImage + NoTrigger + sound + 6 +دایی جان من یه چنتا گره بلدم ..+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + 2*1 + NoImage + NoTrigger + sound + 6 +دس خوش.. عجب گره خوبی زدی+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + 2*1 + NoImage + LaterEnd + sound + 6 +ما اینیم دیگه! جای ما رو هم خالی کنید دایی..+روز بعد@" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 9 +دایی یه صدایی از توی اتاق میاد..+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 9 +آره منم شنیدم.. انگار چیزی افتاد+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 9 +نکنه دزد اومده؟!!+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NewLocation + sound + 9 +بریم ببینیم چیه...+خالی#" +
                "Akrm + null + Famil2 + 0 + seeLeft + Nothing + Nothing + Nothing + 2*2 + NoImage + NoTrigger + sound + 9 +اینجا چرا اینقدر بهم ریخته؟!!+خالی#" +
                "Akrm + null + Famil2 + 2 + seeLeft + Nothing + Nothing + Nothing + 2*2 + NoImage + NoTrigger + sound + 9 +وااای خدای من!  یکی.. سازم رو شکسته!!!+خالی#" +
                "Akrm + null + Famil2 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 9 +یعنی کار کیه؟! میتونه کار هوشنگ باشه؟؟+خالی#" +
                "Akrm + null + Famil2 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + LaterEnd + sound + 9 +واای نه دایی! این چه حرفیه.. نگین یهو جلوش!+روز بعد@" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 12 +هوشنگ.. دایی خیلی بخاطر سازش ناراحته.. نمیشه براش درستش کنیم+خالی#" +
                "Akrm + null + Hoosh + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 12 +آره .. الان میرم سر کوچه چسب میخرم درستش میکنیم+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + 2*3 + NoImage + NoTrigger + sound + 12 +اینم از چسب.. الان میشه مثل روز اولش+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +وای آفرین.. دایی ببین هوشنگ سازتون رو درست کرد+خالی#" +
                "Akrm + Famil2 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +مثل اولش نشده ولی بازم خوبه.. پس من در مورد آقا هوشنگ اشتباه میکردم+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +در چه مورد؟؟+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 12 +هیچی!!!! دایی کلی گفتن..+روز بعد@" +
                "Famil2 + null + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 15 +صابخونه مهمون نمیخوای؟+خالی#" +
                "Famil2 + null + Famil0 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 15 +بــه بــه سلام.. آقا اسی.. این طرفا؟!+خالی#" +
                "Famil2 + null + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 15 +این نزدیکا بودم گفتم یه سری بهتون بزنم+خالی#" +
                "Famil2 + null + Famil0 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LeftEnter + sound + 15 +خوب کاری کردی، من برم براتون چایی بیارم+خالی#" +
                "Akrm + null + Famil0 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 15 +عمو جون... دایی چند روزه بخاطر شکستن سازش کلافه هست+خالی#" +
                "Akrm + null + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 15 +اینکه غصه نداره.. یه کاری میکنیم سر حال بیاد.. بسپارش به من+روز بعد@" +
                "Akrm + Famil2 + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 18 +با اجازه صابخونه...+خالی#" +
                "Akrm + Famil2 + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 18 +آقا بهادر.. یه شگفتانه براتون داریم+خالی#" +
                "Akrm + Famil2 + Famil0 + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 18 +والا این روزا دل و دماغ ندارم.. سر به سرم نذار اسی خان!+خالی#" +
                "Akrm + Famil2 + Famil0 + 2 + seeRight + Nothing + Nothing + Nothing + 2*4 + NoImage + NoTrigger + sound + 18 +سورپرایز.. اینم یه ساز جدید.. ناگفته نماند رنگش رو آقا هوشنگ انتخاب کرده+خالی#" +
                "Akrm + Famil2 + Famil0 + 1 + seeRight + Nothing + Nothing + Nothing + 2*4 + NoImage + NoTrigger + sound + 18 +وااای دستتون درد نکنه! ازین بهتر نمیشه!+خالی#" +
                "Akrm + Famil2 + Famil0 + 1 + seeRight + Nothing + Nothing + Nothing + 2*4 + NoImage + LaterEnd + sound + 18 +چه رنگ بامزه ای هم داره.. حسابی خجالتم دادید+روز بعد@" +
                "Akrm + Famil2 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +باریکلا پسر با استعدادی هستی، انگشتان هنرمندانه ای داری+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ممنون دایی+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم دیگه با دایی رفیق شدم میخوام ازش ساز یاد بگیرم+خالی#" +
                "Akrm + Famil2 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آفرین به تو! خوب داری دل همه رو بدست میاری ها+خالی#" +
                "Akrm + Famil2 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ما اینیم دیگه...+خالی";
        }
        else if (fsl == 3)
        {
            // Index 3's script has the most blocks, eleven: 0, then 3 to 27 in steps of 3, then
            // 100, with blocks 3 to 27 each closing on LaterEnd. It is the only script with null
            // in the first slot (block 15) and with a RightEnter trigger (block 18). After
            // RightEnter the third slot changes from null to Famil3, and after the LeftEnter in
            // block 15 the first slot changes from null to Akrm. None of its ninth fields uses the
            // X*Y form.
            return "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام بچه ها.. شما مگه نوبت داشتید؟+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وااا.. عمو! مگه ما مریضیم؟!+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +عشق خودش یه درد بی درمونه..+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بشینید تا اینجا اومدید یه چکابتون کنم+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بخدا ما خوبیم عمو..!+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آقا هوشنگ هر سوالی جواب ندی یه سوزن مهمان مایی+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ای بابا.. اینجوری که آبکش میشم+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وااا.. هوشنگ! عمو شوخی میکنه+خالی@" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +عمو.. شما چند سال پزشکی خوندین؟+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +یک سال+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +وااا.. عمو! مگه توی یک سال هم میشه دکتر شد؟!+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 3 +جنم داشته باشی همه کار میتونی بکنی+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 3 +خدا به داد مریض ها برسه...+روز بعد@" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +عمو.. با اجازتون من چندتا از شکلات های روی میز خوردم+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +این چه کاری بود؟!+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +ببخشید نمیدونستم ناراحت میشید!+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +اونا دواهای یکی از مریض هام بود..بچه!+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +ای وای! عمو.. بلایی سرش نیاد+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 6 +نه.. فقط شکمش حسابی کار میکنه+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 6 +آخ آخ.. دلم.. من برم دستشویی!+روز بعد@" +
                "Akrm + null + Famil3 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 9 +اکرم.. یادت باشه داشتی میرفتی داروهای بی بی رو هم ببری+خالی#" +
                "Akrm + null + Famil3 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 9 +عمو! بازم به بی بی دارو میدی؟!!+خالی#" +
                "Akrm + null + Famil3 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 9 +آره عمو جووون..+خالی#" +
                "Akrm + null + Famil3 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 9 +یادتون نیست اون دفعه حالش چه بد شد..+خالی#" +
                "Akrm + null + Famil3 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 9 +خیالت راحت این یکی فرق میکنه...+خالی#" +
                "Akrm + null + Famil3 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 9 +ای بابا! شما هم که همیشه همینو میگید!+روز بعد@" +
                "Famil1 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +نصرت! ذلیل مرده.. این داروها چی بود دادی؟!! صبح و شبم برعکس شده+خالی#" +
                "Famil1 + null + Famil3 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +سلام بی بی .. داروها مشکلی نداشتن! حتما اشتباه مصرف کردی+خالی#" +
                "Famil1 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 12 +آره ننه!!! احتمالا قرص ها رو نشسته خوردم.. خجالتم نمیکشه!+خالی#" +
                "Famil1 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 12 +من یکی دیگه عمرا  نسخه های تو رو استفاده کنم!+روز بعد@" +
                "null + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 15 +هوشنگ.. میخوای ور دست خودم کار کنی؟+خالی#" +
                "null + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 15 +میشه عمو؟! من همیشه عاشق دکتر بازی بودم+خالی#" +
                "null + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 15 +من، یه نفر رو لازم دارم که کار تزریقات رو انجام بده+خالی#" +
                "null + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 15 +اما من که بلد نیستم...+خالی#" +
                "null + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + LeftEnter + sound + 15 +بلدی نمیخواد عمو! تا مریض بخواد بخودش بیاد آمپول رو زدی+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 15 +وااا.. نه عمو.. این چه کاریه!میزنه مردم رو ناقص میکنه+خالی#" +
                "Akrm + Famil3 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + kooche + LaterEnd + sound + 15 +نخواستیم.. شماها جنم کار کردن ندارید!+روز بعد@" +
                "Famil2 + null + null + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + RightEnter + sound + 18 +دکتر.. مهمان نمیخوای؟+خالی#" +
                "Famil2 + null + Famil3 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NewLocation + sound + 18 +سلام بهــادر خان.. خوب موقعی اومدی..+خالی#" +
                "Famil2 + null + Famil3 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 18 +اگر کسی اومد ، سراغ منو گرفت بگو دیگه مطبش اینجا نیست+خالی#" +
                "Famil2 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 18 +چی شده مگه؟!+خالی#" +
                "Famil2 + null + Famil3 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 18 +هیچی... یکی از مریض هام با دارویی که بهش دادم، مرده+خالی#" +
                "Famil2 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 18 +ای بابا نصرت.. اینقدر با جون مردم بازی نکن+خالی#" +
                "Famil2 + null + Famil3 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 18 +نــه... بیچاره عمرش به دنیا نبوده...+خالی#" +
                "Famil2 + null + Famil3 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 18 +من قاطی این کارات نمیشم.. من میرم دیگه+روز بعد@" +
                "Famil3 + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 21 +هوشنگ.. یه خودی نشون بده!+خالی#" +
                "Famil3 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 21 +چیکار کنم عمو؟+خالی#" +
                "Famil3 + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 21 +اگر کسی زنگ زد مطب، بگو دکتر خیلی مریض داره..معطل شون کن+خالی#" +
                "Famil3 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 21 +هنوز که کسی نیومده عمو؟!+خالی#" +
                "Famil3 + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 21 +چقدر ساده ای تــو.. اگه اینکارو نکنم که قدرمو نمیدونن!+خالی#" +
                "Famil3 + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + LaterEnd + sound + 21 +عجب!!!+روز بعد@" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 24 +اکرم.. دوست داشتی منم دکتر بودم؟+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 24 +یهو صدام میزدن..آقای دکتر هوشنگ به اتاق عمل+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 24 +آره.. فک کن توی لباس دکتری چه بامزه میشدی..+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + NoTrigger + sound + 24 +البته از این لباسی که الان پوشیدی بهتر بود+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + anbari + LaterEnd + sound + 24 +باز به تیپ من گیر دادی! چشم.. عوضش میکنم+روز بعد@" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 27 +هوشنگ.. رنگ و روت پریده! بخواب روی تخت یه آمپول تقویتی بهت بزنم+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 27 +نـــه عمو! بخدا من عالیم...+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 27 +اکرم به دادم برس.. عموت تا منو سوراخ سوراخ نکنه دست بردار نیست!+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 27 +عمو اذیتش نکن.. گناه داره+روز بعد@" +
                "Akrm + Famil3 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آفرین پسر ، یه آمپول تقویتی پیش من جایزه داری+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +چـــــی؟! آمپولم شد جایزه!!!+خالی#" +
                "Akrm + Famil3 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم به دادم برس من از آمپول میترسم+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +واقعا؟ نمیدونستم! منو بگو میخوام به کی تکیه کنم+خالی#" +
                "Akrm + Famil3 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +نگران نباش.. عمو دستش سبکه+خالی";
        }
        else if (fsl == 4)
        {
            // Index 4's script uses blocks 0, 5, 10, 16 and 22 before the closing 100, so block
            // numbers rise by uneven steps, and every block between the first and the last ends
            // with LaterEnd. Only kitchen and kooche appear in its tenth fields, and none of its
            // ninth fields uses X*Y.
            return "Akrm + Famil4 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام بچه ها.. بشینید یه دستی به سر و کله تون بکشم+خالی#" +
                "Akrm + Famil4 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +قربون عمه ام برم که نمیگذاره هیچکی نامرتب از آرایشگاهش بره+خالی#" +
                "Akrm + Famil4 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +عزیزم آدم باید همیشه ترگل ورگل باشه..+خالی#" +
                "Akrm + Famil4 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آقا هوشنگ میخوای سبیل هاتو بزنم؟!+خالی#" +
                "Akrm + Famil4 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +نــــه عمه..! این سبیل فابریکه.. این خط قرمزمه!+خالی#" +
                "Akrm + Famil4 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وااا.. چقدرم حساسه به این چهارتا نخ!!+خالی@" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 5 +اکرم .. عمه این لباست اصلا به رنگ موهات نمیاد!+خالی#" +
                "Akrm + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 5 +دقت نکرده بودم.. همه که مثل شما خوش سلیقه نیستن..+خالی#" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 5 +امروز با هم بریم بازار ، چندتا لباس خوشرنگ بخریم+خالی#" +
                "Akrm + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 5 +من عاشق خریدم.. بریم عمه..+روز بعد@" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 10 +اکرم .. هر دفعه اومدیم آرایشگاه عمه، اون مردِ  روبروی در وایساده بود..+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 10 +آره منم دیدمش... بیخیالش+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 10 +ناقــلا.. چیزی میدونی نمیگی؟!+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 10 +نــه.. یعنی آره.. حالا بعدا بهت میگم+خالی#" +
                "Akrm + null + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + NoTrigger + sound + 10 +باشه! اگه تا اون موقع از فضولی نمرده بودم!+خالی#" +
                "Akrm + null + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kooche + LaterEnd + sound + 10 +واااا ...+روز بعد@" +
                "Akrm + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +عمه.. اون خواستگار سمجتون هر روز دم درِ هستـــا!+خالی#" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +خدا مرگم بده.. دیوونم کرده!+خالی#" +
                "Akrm + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +خدا نکنه! عمه.. بنظر آدم بدی نمیاد که..+خالی#" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +اصلا بهم نمیخوریم عزیزم.. خیلی بی کلاسه..+خالی#" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +فکر کن.. کفش اسپورت با شلوار پارچه ای میپوشه!!!+خالی#" +
                "Akrm + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + NoTrigger + sound + 16 +چی بگم والا+خالی#" +
                "Akrm + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + kitchen + LaterEnd + sound + 16 +فردا به داییت میگم بیاد ادبش کنه.. تا دیگه اینورا پیداش نشه+روز بعد@" +
                "Famil1 + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 22 +سلام دختر گلم.. خوبی ننه؟+خالی#" +
                "Famil1 + null + Famil4 + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 22 +سلام بی بی.. خوش آمدید+خالی#" +
                "Famil1 + null + Famil4 + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 22 +شهلا..ننه.. یه رنگ طلایی بزنم به موهام..+خالی#" +
                "Famil1 + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 22 +چشـــم بی بی.. حالا چرا طلایی؟!+خالی#" +
                "Famil1 + null + Famil4 + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 22 +ننه ی اسکندر رفته موهاشو شرابی کرده! میخام برق موهام چشماشو کور کنه+خالی#" +
                "Famil1 + null + Famil4 + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + LaterEnd + sound + 22 +ای خدا.. از دست شما بی بی!... چشم الان درستش میکنم+روز بعد@" +
                "Akrm + Famil4 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ایشالا خوشبخت بشین.. برا عروسیتون موهاتون رو خودم درست میکنم+خالی#" +
                "Akrm + Famil4 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +جالب میشه ها ... هر دوتا میریم یه آرایشگاه+خالی#" +
                "Akrm + Famil4 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وااا حالا کووو تا عروسی+خالی#" +
                "Akrm + Famil4 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +چشم بهم بزنید عروسیتون هم میرسه+خالی#" +
                "Akrm + Famil4 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ممــــنون عمه ی خوشگلم ...+خالی";
        }
        else if (fsl == 5)
        {
            // Scripts 5 to 13 each have just two blocks: an opener numbered 0 and a closing block
            // numbered 100, so splitting on '@' yields two pieces. In all of them every record
            // names Akrm, the matching Famil entry and Hoosh in the three slots and keeps NoImage,
            // NoImage and NoTrigger in fields 9 to 11. Here the opener has eight records and the
            // closing block five.
            return "Akrm + Famil5 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام خوش اومدین+خالی#" +
                "Akrm + Famil5 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خــب خــب.. مهندس آینده چطوره؟+خالی#" +
                "Akrm + Famil5 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ممنون جناب مهندس..+خالی#" +
                "Akrm + Famil5 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خدا از زبونتون بشنوه دایی جون.. یعنی میشه آقا هوشنگ هم مهندس بشه؟+خالی#" +
                "Akrm + Famil5 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +چرا نشه عزیزم.. فقط شرطش اینه که از زمین خاکی شروع کنه+خالی#" +
                "Akrm + Famil5 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +زمین خاکی؟!+خالی#" +
                "Akrm + Famil5 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آره جونم.. در کنار کسب علم باید کارگری کنی تا تجربه هم کسب کنی+خالی#" +
                "Akrm + Famil5 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +الان که فکر میکنم من بیشتر به هنر علاقه مندم..+خالی@" +
                "Akrm + Famil5 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +با ضرب و تقسیم هم جور در نمی آمد! اکرم این جوان هوش خوبی داره+خالی#" +
                "Akrm + Famil5 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خوشحالم نظرتون در موردش مثبته دایی جان+خالی#" +
                "Akrm + Famil5 + Hoosh + 0 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آقا هوشنگ سر بلندمون کردی، دایی از هر کسی تعریف نمیکنه+خالی#" +
                "Akrm + Famil5 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +واقعا؟! ... خدا رو شکر، خوشحالیت آرزومه+خالی#" +
                "Akrm + Famil5 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وااای مرسی ...+خالی";
        }
        else if (fsl == 6)
        {
            // Seven records in the opener and five in the closing block; one closing record joins
            // "seeLeft " with " + Nothing", leaving a double space before that '+'.
            return "Akrm + Famil6 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ســلام.. بینم.. پس این شاخ شمشاد هست که خواستگار شوماست+خالی#" +
                "Akrm + Famil6 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بله عمو جان با اجازه شما..+خالی#" +
                "Akrm + Famil6 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خب اومیدوارم.. جربزه داشته باشی جوون+خالی#" +
                "Akrm + Famil6 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +دارم خان عمو.. چه جورشم..+خالی#" +
                "Akrm + Famil6 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ماشالا چه رویی هم داری!+خالی#" +
                "Akrm + Famil6 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +اکرم ..عمو داشتی میرفتی یه شقه گوشت تازه، برا بی بی گذاشتم ببر براش+خالی#" +
                "Akrm + Famil6 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +چشم خان عمو..+خالی@" +
                "Akrm + Famil6 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +باریـــکلا خوشم اومد.. یه شقه گوشت گوسفندی برات گذاشتم کنار ببر با خودت+خالی#" +
                "Akrm + Famil6 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +دستتون درد کنه ما نمک پرورده ایم+خالی#" +
                "Akrm + Famil6 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم ببین عمو چه کرد.. این گوشت جون میده برا کباب+خالی#" +
                "Akrm + Famil6 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آخ جون..حسابی استرس داشتم که یه وقت نتونی عمو رو راضی کنی+خالی#" +
                "Akrm + Famil6 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +این خط این نشون.. من همه رو راضی میکنم+خالی";
        }
        else if (fsl == 7)
        {
            // The longest opener among scripts 5 to 8, nine records, followed by a five-record
            // closing block.
            return "Akrm + Famil7 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ایســـت.. کسی از جاش تکون نخوره!+خالی#" +
                "Akrm + Famil7 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +چشم! من یه قدمم بر نمیدارم..+خالی#" +
                "Akrm + Famil7 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وااا  دایی.. مگه دزد گرفتین+خالی#" +
                "Akrm + Famil7 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ای بابا.. شمایی دایی..+خالی#" +
                "Akrm + Famil7 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +قیافه این جوون یکم مشکوک بود گفتم مورد رو بررسی کنم..+خالی#" +
                "Akrm + Famil7 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +دایـــی..! این آقا هوشنگِ .. خواستگارم+خالی#" +
                "Akrm + Famil7 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +هــــاهــــا.. ببخشید دیگه دایی! پیش میاد.. خب بریم سراغ بازجویی..+خالی#" +
                "Akrm + Famil7 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بازجویی.. اکرم انگار دایی ول کن نیست+خالی#" +
                "Akrm + Famil7 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +شوخی کردم پسر... قاسمی!! یه چایی برای این دوتا جوون بیار+خالی@" +
                "Akrm + Famil7 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ایســت!!! اکرم جان خیالت راحت باشه دایی،پرونده این بچه پاک پاکِ+خالی#" +
                "Akrm + Famil7 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ممنون دایی جون ، نمیدونستم تحقیقات کردید+خالی#" +
                "Akrm + Famil7 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +پس چی فکر کردی دردانه دایی..+خالی#" +
                "Akrm + Famil7 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم ببین من چی ام که دایی هم تاییدم میکنه+خالی#" +
                "Akrm + Famil7 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خب حالا هوا برت نداره!!+خالی";
        }
        else if (fsl == 8)
        {
            // Eight records in the opener and six in the closing block, which ends on the usual
            // closing word with no terminator.
            return "Akrm + Famil8 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام بچه های گلم.. بیاید بشینید الان براتون پنیر محلی میارم..+خالی#" +
                "Akrm + Famil8 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آخ جوون عمو.. طعم و عطر پنیر محلی، آدم رو یاد بچگیش میندازه+خالی#" +
                "Akrm + Famil8 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آره واقعا.. یه بوی گوسفندی توی خودش داره+خالی#" +
                "Akrm + Famil8 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آره عمو.. قدیــما فقط همین پنیرهای طبیعی بود.. سالم و خوشمزه+خالی#" +
                "Akrm + Famil8 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +دلم لک زده بود برای حال و هوای روستا..+خالی#" +
                "Akrm + Famil8 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +هوشنگ! چه خوب میشه بعد عروسیمون بیایم توی روستا زندگی کنیم..+خالی#" +
                "Akrm + Famil8 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آره عالی میشه.. توی این طبیعت و هوا آدم پیر نمیشه+خالی#" +
                "Akrm + Famil8 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +فکر خوبیه بچه ها.. منم از تنهایی در میام...+خالی@" +
                "Akrm + Famil8 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آفرین .. پسر تو یه پا آرتیستی برا خودت+خالی#" +
                "Akrm + Famil8 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +مـمـــنون عمو شاگرد شماییم+خالی#" +
                "Akrm + Famil8 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم عمو میخواد یه نسخه از فیلم قدیمیشو بهم بده+خالی#" +
                "Akrm + Famil8 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +عالیه.. معلومه با هم رفیق شدینا+خالی#" +
                "Akrm + Famil8 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آره.. عمو میخواد منو به چنتا دوست فیلم سازش معرفی کنه...+خالی#" +
                "Akrm + Famil8 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وااای عالیه..+خالی";
        }
        else if (fsl == 9)
        {
            // Eight records in the opener and six in the closing block; three closing records
            // carry the extra space after seeLeft from split literals.
            return "Akrm + Famil9 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام.. خب خب.. آقا هوشنگ خوب تونستی رضایت همه رو بگیری!+خالی#" +
                "Akrm + Famil9 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +اولش که دیدمت گفتم نهایت بتونی دو نفر رو راضی کنی+خالی#" +
                "Akrm + Famil9 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خوشحالم تونستم بیشتر با خانواده شما آشنا بشم+خالی#" +
                "Akrm + Famil9 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آقا جون.. همه از آقا هوشنگ تعریف میکردن+خالی#" +
                "Akrm + Famil9 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بــله دخترم.. خبرش بهم رسیده+خالی#" +
                "Akrm + Famil9 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +من واسه رسیدن به اکرم خانم حاضرم هر کاری بکنم..+خالی#" +
                "Akrm + Famil9 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خــب.. من خودمم باید عیارتو بسنجم..+خالی#" +
                "Akrm + Famil9 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وقتشه مشغول شیم..+خالی@" +
                "Akrm + Famil9 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آفرین داماد یعنی این.. عجب سمجی هستیا+خالی#" +
                "Akrm + Famil9 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +مـمـــنون الان این تعریف بود+خالی#" +
                "Akrm + Famil9 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +همینم از بابام غنیمته، کلاتو بنداز هوا..+خالی#" +
                "Akrm + Famil9 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خب خدارو شکر دیگه داریم بهم میرسیم+خالی#" +
                "Akrm + Famil9 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وای هوشنگ ممنون که پام وایسادی+خالی#" +
                "Akrm + Famil9 + Hoosh + 1 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خب دیگه دل و قلوه گرفتن بسه+خالی";
        }
        else if (fsl == 10)
        {
            // The longest opener of all the two-block scripts, twelve records, followed by six in
            // the closing block.
            return "Akrm + Famil10 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام خوش اومدین.. اکرم عمو تو دیگه چرا اومدی؟!+خالی#" +
                "Akrm + Famil10 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام عمو.. یکی باید باشه یه چایی دستتون بده..+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +قربون تو دختر با کمالات..+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خب آقا هوشنگ.. تاحالا چیزی هم تعمیر کردی؟+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آره آقا جلال.. زیـــاد+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +مثلا چیا؟!+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +بچه که بودم ساعت زنگ دار بابا بزرگم خراب شده بود منم تعمیرش کردم+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +درست هم شد؟+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +نه دیگه.. فک کنم عمرش تموم شده بود+خالی#" +
                "Akrm + Famil10 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وای خدا بگم چیکارت نکنه.. چقدر تو بامزه ای+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خدا قــوت! به اینکه نمیگن تعمیر!!+خالی#" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +اشکال نداره ور دست خودم کار یاد میگیری.. فعلا چندتا پیچ برام پیدا کن+خالی@" +
                "Akrm + Famil10 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خوشم اومد! ترشی نخوری یه چیزی میشی، از فردا بیا مکانیکی سر کار+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +چشم آقا جلال...+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم خانوم اینم از کار+خالی#" +
                "Akrm + Famil10 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +عالی شد حالا دیگه میتونم بهت تکیه کنم+خالی#" +
                "Akrm + Famil10 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم.. آدم وقتی کار داشته باشه ها دلش قرص میشه به آینده+خالی#" +
                "Akrm + Famil10 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آره واقعا..بهت افتخار میکنم مرد من+خالی";
        }
        else if (fsl == 11)
        {
            // Eight records in the opener and six in the closing block; the opener's last text
            // ends with a space just before its '+', which stays in that field unless trimmed.
            return "Akrm + Famil11 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام به روی ماه تون..+خالی#" +
                "Akrm + Famil11 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام خاله جون.. چی میبافین؟+خالی#" +
                "Akrm + Famil11 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +یه شال گردن.. از اون بلندا که دور گردن میپیچه+خالی#" +
                "Akrm + Famil11 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +منم یه دونه داشتم.. خیلی گرم میکنه.. ولی گمش کردم+خالی#" +
                "Akrm + Famil11 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +غصه نخور.. ایشالا برای شما هم میبافم+خالی#" +
                "Akrm + Famil11 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +وای مرسی خاله مهربونم.. برای من صورتی ببافین+خالی#" +
                "Akrm + Famil11 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +میدونم اکرم.. تو از بچگی عاشق رنگ صورتی بودی+خالی#" +
                "Akrm + Famil11 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +قربون حواس جمع تون برم مـــن.. +خالی@" +
                "Akrm + Famil11 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +باریکلا ننه جون.. بزودی فرش های مراسم تون رو آماده میکنم+خالی#" +
                "Akrm + Famil11 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +دست شما درد نکنه، خدا حفظتون کنه برامون+خالی#" +
                "Akrm + Famil11 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +اکرم خدا رو شکر همه چی داره جور میشه+خالی#" +
                "Akrm + Famil11 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +عالیه هوشنگ ..خیلی هیجان زده ام+خالی#" +
                "Akrm + Famil11 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +این فرش ها هم یه دغدغه ی فکری شده بودا+خالی#" +
                "Akrm + Famil11 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آره ولی خیالت راحت همه چی درست میشه+خالی";
        }
        else if (fsl == 12)
        {
            // Ten records in the opener and seven in the closing block; field 4 switches between 1
            // and 2 while field 5 stays seeRight through most of the opener.
            return "Akrm + Famil12 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام بچه ها.. بشینید الان دوتا سیخ گنجه براتون کباب میکنم+خالی#" +
                "Akrm + Famil12 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام عمو جان.. وای مرسی.. هوشنگ، پیش دایی کباب بخوری دیگه کبابهای دیگه به چشت نمیاد+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +حتما همینطوره.. بالاخره عمو جان استاد اینکارن+خالی#" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خب دیگه خودتونو لوس نکنید..+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +عمو جان گوشتی که کباب میکنید گوشت گاو؟+خالی#" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +پ نه.. گوشت خره!! عجبــــا!+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +ای وای.. نه عمو منظورم این بود گوشت گاو یا گوسفند؟!+خالی#" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +یعنی تو.. با این سن، فرق این دوتا گوشت رو نمیفهمی!!+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +نه والا...+خالی#" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +یه چند صبا که پیشم باشی همشو یاد میگیری.. فعلا بگرد چنگالها رو پیدا کن که کلی مهمون دارم+خالی@" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ماشالا به تو شازده پسر.. خوب خودی نشون دادی+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ما نمک پرورده ایم عمو جان..+خالی#" +
                "Akrm + Famil12 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خـــب.. اصلا نگران شام عروسیتون نباشید.. بسپاریدش به من+خالی#" +
                "Akrm + Famil12 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وای آخ جوون.. مرسی عمو جونم... هوشنگ! از این بهتر نمیشه+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +عالیه.. شام عروسی رو نمیشه به هر کسی سپرد.. الان دیگه خیالمون راحته+خالی#" +
                "Akrm + Famil12 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +تو بی نظیری هوشنگ..+خالی#" +
                "Akrm + Famil12 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +تو هم همینطور..+خالی";
        }
        else if (fsl == 13)
        {
            // Eight records in the opener and nine in the closing block, the longest closing
            // block; several closing records split the literal after seeRight as well as seeLeft,
            // leaving the extra space in field 5.
            return "Akrm + Famil13 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +سلام خوش اومدین خوشگلای عاشق+خالی#" +
                "Akrm + Famil13 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +هرگز نشه فراموش ....؟؟+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +لامـــپ اضافه خامـــوش..+خالی#" +
                "Akrm + Famil13 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +آفرین به تو عروس خانم+خالی#" +
                "Akrm + Famil13 + Hoosh + 1 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خــب.. امیدوارم امروز برق از کله ات نپره شادوماد+خالی#" +
                "Akrm + Famil13 + Hoosh + 2 + seeRight + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +خدا به دادم برسه اکرم.. دایی از همین الان معلومه میخواد منو بچزونه+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +محکم باش هوشنگ.. تو میتونی این چالش رو هم پشت سر بذاری+خالی#" +
                "Akrm + Famil13 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 0 +به سرعت برق و باد بریم سراغ کارها...+خالی@" +
                "Akrm + Famil13 + Hoosh + 1 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +بـــه بـــه.. تو دیگه کی هستی هوشنگ.. نمره ات بیسته+خالی#" +
                "Akrm + Famil13 + Hoosh + 2 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +ارادتمندیم دایی جان... شما که اینو بگین برای من یه دنیا ارزش داره+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آقا هوشنگ سر بلندمون کردی، دایی از هر کسی تعریف نمیکنه+خالی#" +
                "Akrm + Famil13 + Hoosh + 1 + seeLeft + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +خب بچه ها باید سریع مقدمات مراسم رو فراهم کنیم.. من هم برم سراغ چراغانی+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +وااای ممنونم دایی!+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +هوشنگ.. بالاخره داره اتفاق میفته+خالی#" +
                "Akrm + Famil13 + Hoosh + 2 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +آره.. اصلا باورم نمیشه چقد زود گذشت+خالی#" +
                "Akrm + Famil13 + Hoosh + 0 + seeLeft " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +هوشنگ عــــاشـــقتم+خالی#" +
                "Akrm + Famil13 + Hoosh + 2 + seeRight " + " + Nothing + Nothing + Nothing + NoImage + NoImage + NoTrigger + sound + 100 +منم همینطور رویای مــن...+خالی";
        }
        else
        {
            // Any index outside 0 to 13, negative ones included, returns an empty string rather
            // than null, like getSkinsExplain's fallback; splitting it on '@' or '#' gives one
            // empty piece.
            return "";
        }
    }
}
