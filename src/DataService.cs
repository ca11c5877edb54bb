using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using SQLite4Unity3d;
using System.Linq;
using UnityEngine.UI;

public class DataService  {

	private SQLiteConnection _connection;
	private SQLiteConnection _connection2;
	private List<Words> jorchins;
	private string alephba="ابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهی";
	private string resultRnd;

	private List<Words> quResult=new List<Words>();
	private List<Words> finalquResult=new List<Words>();



	public DataService(string DatabaseName, int conect){
		CreatConnection(DatabaseName, conect);
	}

	private void CreatConnection(string DatabaseName, int conect){
		
		#if UNITY_EDITOR

		var dbPath=string.Format(@"Assets/Resources/"+DatabaseName);
		#else

		var filepath=string.Format("{0}/{1}",Application.persistentDataPath, DatabaseName);
		if(!File.Exists(filepath)){
			Debug.Log("Database not in Persistent path");
			WWW loadDB=new WWW("jar:file://"+Application.dataPath+"!/assets/"+DatabaseName);
			while(!loadDB.isDone){}
			File.WriteAllBytes(filepath, loadDB.bytes);
			Debug.Log("Database written");
		}

		var dbPath = filepath;
			
		#endif
		if(conect==1){
		_connection = new SQLiteConnection (dbPath,SQLiteOpenFlags.ReadWrite|SQLiteOpenFlags.Create, false);}
		else{
		_connection2=new SQLiteConnection(dbPath,SQLiteOpenFlags.ReadWrite|SQLiteOpenFlags.Create,false);}

		}

	public void CreateDB(){
		
		_connection.DropTable<Person> ();
		_connection.CreateTable<Person> ();
		_connection.InsertAll (new[]{
			new Person{
				Id=1,
				Name="Tom",
				Surname="Perez",
				Age=56
			},
			new Person{
				Id=2,
				Name="Fred",
				Surname="Arthurson",
				Age=16
			},
			new Person{
				Id=3,
				Name="John",
				Surname="Doe",
				Age=25
			},
			new Person{
				Id=4,
				Name="Roberto",
				Surname="Huertas",
				Age=37
			}
		});
	}

	public IEnumerable<Person> GetPersons(){
		
        return _connection.Table<Person>();
	
	}

	public string checkPersons(string typeWrd)
	{

		string query = "select * from Person where Name=?";

		return _connection.ExecuteScalar<string>(query, typeWrd);
	}


	public List<string> findValidWords(List<string> dict, char[] letters)
	{
		List<string> validWords=new List<string>();//بازگرداننده مقدار
		int[] foundLeters=new int [32];
		foreach(char c in letters)
		{
			int hrf_enm=alephba.IndexOf(c);
			foundLeters[hrf_enm]++;
			Debug.Log("update Hrf state: "+hrf_enm+"   "+foundLeters[hrf_enm]);
		}

		foreach(string word in dict)
		{
			if(word.Contains(" ")==false && word.Length>2 && word.Length<8){
			
				int[] wordLeters=new int [32];
				bool flag=true;
				foreach(char c in word.ToCharArray())
				{
					if(alephba.Contains(c.ToString())==false){
						flag=false;
						break;
					}
					int hrf_enm=alephba.IndexOf(c);
					wordLeters[hrf_enm]++;

					if(wordLeters[hrf_enm]==1 && foundLeters[hrf_enm]==0)
					{
						flag=false;
						break;
					}
				}
				if(flag==true && validWords.Contains(word)==false)
				{
					validWords.Add(word);
					Debug.Log("find:  "+word);
				}
			}
		}
		Debug.Log("Num find:  "+validWords.Count);

		return  validWords;
	}

	public string getRndName(int lenght){
		resultRnd = _connection.ExecuteScalar<string>("SELECT * FROM Person WHERE LENGTH(Name) = ? ORDER BY RANDOM() LIMIT 1 ", lenght);

		foreach(char c in resultRnd.ToCharArray())
        {
            if (alephba.Contains(c.ToString()) == false)
            {
            		Debug.Log("illegall letters:" + resultRnd);
                    getRndName(lenght);
                    break;
            }
        }
        return resultRnd;
	}


	public int checkPersonsName(string typeWrd){
		int opr=0;
		string resultWord=_connection.ExecuteScalar<string>("select * from Person where Name=?", typeWrd);
		if(resultWord==typeWrd){
			int state=_connection.ExecuteScalar<int>("select state from Person where Name=?", typeWrd);
			if(state==0){
				 _connection.Query<Person>("UPDATE Person SET state = 1 WHERE Name = ?", typeWrd);
				 opr=2;
			}
			else{
				opr=1;
			}
		}
		return opr;
	}

	public int checkExistName(string typeWrd)
	{
		int opr=0;
		string resultWord=_connection.ExecuteScalar<string>("select * from Person where Name=?", typeWrd);
		if(resultWord==typeWrd){
			
			opr=2;
		}
		return opr;

	}


	public IEnumerable<Person> GetPersonsNamedRoberto(){
		
		
        return _connection.Table<Person>().Where(x=>x.Name==("Roberto"));

	}

    public IEnumerable<Words> GetPersonsName(int hard,int limit){
		
        return _connection.Table<Words>().Where(x=>x.hard==(hard));

	}

	public List<Words> CreatListQu(int numQu, int limitEsy, int limitNrmal, int limitHrd,string mozu1,string mozu2,int rowLimit)
	{

		quResult=null;
		quResult=new List<Words> ();

        int ansCountEsy=(int)(limitEsy / 2f +UnityEngine.Random.Range(0,2)*0.5f);
        int ansCountPess=(int)(limitNrmal / 2f +UnityEngine.Random.Range(0,2)*0.5f);
        int ansCountHrd = (int)(limitHrd / 2f + UnityEngine.Random.Range(0, 2) * 0.5f);

        IEnumerable<Words> q;
        /////////////////////1 mozu//////////////////////
        if (mozu1 != "جورچین")
        {
            q = _connection.Table<Words>().Where(x => x.daste == (mozu1) && x.Num < rowLimit).ToList().OrderBy(x=>Guid.NewGuid()).Where(x => x.hard == 0).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(ansCountEsy);
            quResult.AddRange(q.ToList());

            q =_connection.Table<Words>().Where(x => x.daste == (mozu1) && x.Num < rowLimit).ToList().OrderBy(x => Guid.NewGuid()).Where(x => x.hard == 1).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(ansCountPess);
            quResult.AddRange(q.ToList());
            q = _connection.Table<Words>().Where(x => x.daste == (mozu1) && x.Num < rowLimit).ToList().OrderBy(x => Guid.NewGuid()).Where(x => x.hard == 2).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(ansCountHrd);
            quResult.AddRange(q.ToList());
        }
        else
        {
            quResult.AddRange(jorchinList(ansCountEsy, ansCountPess, ansCountHrd));
        }

        /////////////////////2 mozu//////////////////////
        if (mozu2 != "جورچین")
        {
            q = _connection.Table<Words>().Where(x => x.daste == (mozu2) && x.Num < rowLimit).ToList().OrderBy(x => Guid.NewGuid()).Where(x => x.hard == 0).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(limitEsy-ansCountEsy);
            quResult.AddRange(q.ToList());

            q =_connection.Table<Words>().Where(x => x.daste == (mozu2) && x.Num < rowLimit).ToList().OrderBy(x => Guid.NewGuid()).Where(x => x.hard == 1).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(limitNrmal-ansCountPess);
            quResult.AddRange(q.ToList());
            q = _connection.Table<Words>().Where(x => x.daste == (mozu2) && x.Num < rowLimit).ToList().OrderBy(x => Guid.NewGuid()).Where(x => x.hard == 2).OrderBy(m => m.askCount).ThenBy(n => n.ansState).Take(limitHrd-ansCountHrd);
            quResult.AddRange(q.ToList());
        }
        else
        {
            quResult.AddRange(jorchinList(limitEsy-ansCountEsy, limitNrmal-ansCountPess, limitHrd-ansCountHrd));
        }
        q = null;

        int esyCount=0;
        int pesCount=0;
        int hrdCount=0;

        float quRatio;
        quRatio=(float)numQu/((float)(limitEsy + limitNrmal+limitHrd));
        finalquResult=null;
        finalquResult=new List<Words>();
        int foundIndex = 0;
        string moztuTmp=mozu1;
        for (int i = 0; i < 20; i++)
        {
            if (esyCount < Math.Round(limitEsy * quRatio))
            { foundIndex = quResult.FindIndex(x => (x.hard == 0 && x.daste==moztuTmp)); if (foundIndex >= 0) { finalquResult.Add(quResult[foundIndex]); quResult.RemoveAt(foundIndex); esyCount++; } }
            else if (pesCount < Math.Round(limitNrmal * quRatio))
            { foundIndex = quResult.FindIndex(x => (x.hard == 1 && x.daste == moztuTmp)); if (foundIndex >= 0) { finalquResult.Add(quResult[foundIndex]); quResult.RemoveAt(foundIndex); pesCount++; } }
            else
            { foundIndex = quResult.FindIndex(x => (x.hard == 2 && x.daste == moztuTmp)); if (foundIndex >= 0) { finalquResult.Add(quResult[foundIndex]); quResult.RemoveAt(foundIndex); hrdCount++; } }

            if (moztuTmp == mozu1) { moztuTmp = mozu2; }
            else { moztuTmp = mozu1; }

            if (esyCount + pesCount + hrdCount == numQu) { break; }

        }
        finalquResult.AddRange(quResult);
        quResult=null;
        return finalquResult;
	}

    private List<Words> jorchinList(int limitEsy, int limitNrmal, int limitHrd)
    {
        jorchins = new List<Words>();
        int i = 0;
        for (int j = limitEsy+limitNrmal+limitHrd; j >= 0; j--)
        {
            if (i < limitEsy) { jorchins.Add(newWord(0));}
            else if (i < limitEsy + limitNrmal) { jorchins.Add(newWord(1)); }
            else if (i < limitEsy+limitNrmal+limitHrd) { jorchins.Add(newWord(2)); }
            i++;
        }
        
        return jorchins;
    }
    private Words newWord(int hard)
    {
        return new Words { Num=100000, Name="کدام تصویر تکرار شده؟", daste="جورچین", hard=hard};
    }
    public List<Words> CreatListQuTrtib(Text checker, int numQu, int minJavab, string mozu1, string mozu2, string mozu3, string mozu4)
	{
		finalquResult=null;
		finalquResult=new List<Words> ();
        checker.text = minJavab + "  " + numQu + "  " + mozu1 + " خطای 601 ";
        IEnumerable<Words> q;
        checker.text = minJavab + "  " + numQu + "  " + mozu1 + " خطای 602 ";
        q = _connection.Table<Words>().Where(x => x.daste == (mozu1) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().Where(x => (x.hard == (minJavab)||x.hard == (minJavab+1))).OrderBy(m => m.askCount ).Take(1);
        if(q.Count()<=0)
        {
            Debug.Log("not find Qu Tartib...  "+mozu1 + "  "+(minJavab+1));
            q = _connection.Table<Words>().Where(x => x.daste == (mozu1) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().OrderBy(m => m.askCount).Take(1);
        }
        checker.text = minJavab + "  " + numQu + "  " + mozu1 + " خطای 603 ";
        finalquResult.AddRange(q.ToList());
        checker.text = minJavab + "  " + numQu + "  " + mozu1 + " خطای 604 ";
        increaseCountQu(finalquResult[0].Num,0);
        checker.text = minJavab + "  " + numQu + "  " + mozu2 + " خطای 605 ";
        q = null;

        if (numQu >= 2) {
            q = _connection.Table<Words>().Where(x => x.daste == (mozu2) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().Where(x => (x.hard == (minJavab) || x.hard == (minJavab + 1))).OrderBy(m => m.askCount).Take(1);
            if (q.Count() <= 0) { q = _connection.Table<Words>().Where(x => x.daste == (mozu2) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().OrderBy(m => m.askCount).Take(1); }
            finalquResult.AddRange(q.ToList());
            checker.text = minJavab + "  " + numQu + "  " + mozu2 + " خطای 606 ";
            increaseCountQu(finalquResult[1].Num,0);
            q = null;
        }
        checker.text = minJavab + "  " + numQu + "  " + mozu3 + " خطای 607 ";
        if (numQu >= 3)
        {
            q = _connection.Table<Words>().Where(x => x.daste == (mozu3) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().Where(x => (x.hard == (minJavab) || x.hard == (minJavab + 1))).OrderBy(m => m.askCount).Take(1);
            if (q.Count() <= 0) { q = _connection.Table<Words>().Where(x => x.daste == (mozu3) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().OrderBy(m => m.askCount).Take(1); }
            finalquResult.AddRange(q.ToList());
            checker.text = minJavab + "  " + numQu + "  " + mozu3 + " خطای 608 ";
            increaseCountQu(finalquResult[2].Num,0);
            checker.text = minJavab + "  " + numQu + "  " + mozu4 + " خطای 609 ";
            q = null;
        }
        if (numQu >= 4)
        {
            q = _connection.Table<Words>().Where(x => x.daste == (mozu4) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().Where(x => (x.hard == (minJavab) || x.hard == (minJavab + 1))).OrderBy(m => m.askCount).Take(1);
            if (q.Count() <= 0) { q = _connection.Table<Words>().Where(x => x.daste == (mozu4) ).ToList().OrderBy(x => Guid.NewGuid()).ToList().OrderBy(m => m.askCount).Take(1); }
            finalquResult.AddRange(q.ToList());
            increaseCountQu(finalquResult[3].Num,0);
            q = null;
        }
        checker.text = minJavab + "  " + numQu + " " + "  خطای 620 ";

		q=null;

		return finalquResult;
	}

	public List<Words> getQuesList()
	{
		return finalquResult;
	}

	public void increaseCountQu(int nm,int ansOrNot)
	{
		_connection.Execute("UPDATE Words SET askCount = askCount+1 ,ansState = ? WHERE Num = ?", ansOrNot, nm); 

	}

	public void UpgradeDb(int TableNm, int TableNmTrtb, int fasl, GameObject blockUI)
    {
        int TableVer = PlayerPrefs.GetInt("DbVer");
        int TableVerTrtb = PlayerPrefs.GetInt("DbVerTrtb");
        int[] maxFasl7rof = { 3001, 4585, 6256, 7077 };
        int[] maxFaslTart = { 10000, 10082, 10158 };

        if (TableVer < TableNm && ((TableVer == 0 && fasl > 2) || (TableVer == 1 && fasl > 3) || (TableVer == 2 && fasl > 5)))
        {
            int temp = maxFasl7rof[TableVer];
            int temp2 = maxFasl7rof[TableVer + 1];
        	CreatConnection("dicQu2.db",2);
        
            IEnumerable<Words> exixtTest= _connection.Table<Words>().Where(x => (x.Num == (temp)));

            if (exixtTest.ToList().Count > 0)
            {
                Debug.Log("_______Added befor " + temp + "  " + temp2);
            }
            else
            {
                exixtTest = _connection2.Table<Words>().Where(x => (x.Num >= (temp) && (x.Num < temp2)));
                _connection.InsertAll(exixtTest);
            }
            PlayerPrefs.SetInt("DbVer", TableVer+1);
        	
        	_connection2.Close();
        	_connection2.Dispose();
        	var filepath=string.Format("{0}/{1}",Application.persistentDataPath, "dicQu2.db");
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }
        else if (TableVerTrtb < TableNmTrtb && ((TableVerTrtb == 0 && fasl>0) || (TableVerTrtb == 1 && fasl > 1)))
        {
            int temp = maxFaslTart[TableVerTrtb];
            int temp2 = maxFaslTart[TableVerTrtb + 1];
        	CreatConnection("dicQu3.db",2);
        

        	IEnumerable<Words> exixtTest = _connection.Table<Words>().Where(x => (x.Num == (temp)));

            if (exixtTest.ToList().Count > 0)
            {
                Debug.Log("_______Added befor Trtb");
            }
            else
            {
                exixtTest = _connection2.Table<Words>().Where(x => (x.Num >= (temp) && (x.Num < temp2)));
                _connection.InsertAll(exixtTest);
            }
            PlayerPrefs.SetInt("DbVerTrtb", TableVerTrtb + 1);
        	
        	_connection2.Close();
        	_connection2.Dispose();
        	var filepath=string.Format("{0}/{1}",Application.persistentDataPath, "dicQu3.db");
            
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }
        else if (TableVer > 0 && TableVerTrtb > 0)
        {
        	if(rowExist(maxFasl7rof[TableVer-1]) == false || rowExist(maxFaslTart[TableVerTrtb-1])==false)
        	{
        		blockUI.SetActive(true);
                var filepath = string.Format("{0}/{1}", Application.persistentDataPath, "dicQu.db");
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                PlayerPrefs.SetInt("DbVer", TableNm);
                PlayerPrefs.SetInt("DbVerTrtb", TableNmTrtb);
                PlayerPrefs.SetInt("DbEsLh", 2);
                PlayerPrefs.SetInt("OpnMp", 1);

                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Mp").allowSceneActivation=true;
        	}else{
	        	eslahSoalat();
	        }

        }


	}
	public void eslahSoal(int nm, string soal, string javab){
		
		int TableVer = PlayerPrefs.GetInt ("DbVer");

		if(nm < 3001 || (nm < 4585 && TableVer > 0) || (nm < 6256 && TableVer > 1) || nm < 7077 && TableVer > 2 ){

			if (soal != "" && javab != "") {
				_connection.Execute ("UPDATE Words SET Name = ? ,Answer = ? WHERE Num = ?", soal, javab, nm);
			} 
			else if (soal != "" && javab == "") {
				_connection.Execute ("UPDATE Words SET Name = ? WHERE Num = ?", soal, nm);
			}
			else if (soal == "" && javab != "") {
				_connection.Execute ("UPDATE Words SET Answer = ? WHERE Num = ?", javab, nm);
			}
		}
	}
	private void eslahSoalat(){
		int ver = PlayerPrefs.GetInt ("DbEsLh");
		if(ver==0){
			eslahSoal (44,"","موسی_خضر_ایوب_یوسف");
			eslahSoal (80,"","کانبرا_لوآندا_برلین_بانگی");
			eslahSoal (1014,"","آسیا_افریقا_اروپا_امریکا");
			eslahSoal (3092,"نشانگر میزان کشش اصوات در موسیقی؟","نت_اکتاو_میزان_گام");
			eslahSoal (3397,"الفبای موسیقی از چند نت اصلی تشکیل شده؟","7_12_5_9");
			eslahSoal (4667,"","22_11_12_6");
			eslahSoal (4668,"","سبز_قرمز_بنفش_سفید");
			eslahSoal (4735,"تعداد قهرمانی های تیم فوتبال استقلال در آسیا","2_0_1_4");
			eslahSoal (4774,"","144_212_320_224");
			eslahSoal (4882,"","لادن مستوفی_مریلا زارعی_امیرحسین  آرمان_محمد رضا فروتن");
			eslahSoal (4892,"","کابل_اسلام آباد_دوشنبه_بغداد");
			eslahSoal (4942,"17+15-10","");
			eslahSoal (4950,"گربه ماهی چند سبیل دارد","");
			eslahSoal (4961,"","محمد_ابوطالب_علی_پیامبر");
			eslahSoal (4967,"264-256=","");
			eslahSoal (5017,"","محاسبه_مجادله_صورت حساب_معامله");
			eslahSoal (5037,"","بردیا_خشایار شاه_آستیاگ_داریوش");
			eslahSoal (5067,"","فردوسی_رودکی_سعدی_حافظ");
			eslahSoal (5077,"بزک نمیر بهار می آید ...... با خیار می آید","");
			eslahSoal (5084,"","بایرنمونیخ_پاریسنژرمن_لیورپول_بارسلونا");
			eslahSoal (5086,"آخرین سوره کتاب قرآن","ناس_نصر_کوثر_کافرون");
			eslahSoal (5129,"در قدیم بزاز به چه شغلی گفته میشد","");
			eslahSoal (5130,"","دباغ_خباز_شاطر_قصاب");
			eslahSoal (5254,"","سفید_مشکی_قرمز_زرد");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==1){

			eslahSoal (1065,"","عارف_قمیشی_ستار_سیمابینا");
			eslahSoal (6458,"","بابا شاه_نقی_ارسطو_پنجعلی");
			eslahSoal (6688,"","کاظمی آشتیانی_محمد قریب_پروفسور سمیعی_دکتر عشقی");
			eslahSoal (6783,"","طواف_زیارت_غفیله_نافله");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==2){

			eslahSoal (299,"ماده اصلی غذای شیرازی »دوپیازه آلو«","سیب زمینی_آلو بخارا_نشاسته_لوبیا");
			eslahSoal (6280,"کدام یک از جانوران کیسه دار هست","");
			eslahSoal (6358,"","ناصر چشم آذر_کیومرث پوراحمد_ارسلان کامکار_داوود میرباقری");
			eslahSoal (6359,"آهنگساز فیلم های »بادیگارد« و »به وقت شام«","کارن همایون فر_مجید انتظامی_ناصر چشم آذر_علیرضا قربانی");
			eslahSoal (6640,"","تقی خان فراهانی_دکتر مصدق_کریمخان زند_میرزا رضا کرمانی");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==3){

			eslahSoal (6357,"","انیو موریکونه_نینو روتا_رابرت دنیرو_محمد کلهر");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==4){

			eslahSoal (137,"","رونالدو_علی دایی_مسی_مارادونا");
			eslahSoal (219,"","دیاکو_نیکاتور_تیرداد_جهانگیر");
			eslahSoal (703,"","طرح مسئله_فرضیه_تحقیق_ثبت وقایع");
			eslahSoal (708,"","سرخک_هموفیلی_سندروم داون_تیفوس");
			eslahSoal (3044,"","دیزل_مرسدس_فورد_هندل");
			eslahSoal (3102,"دریایی در همسایگی کشور ترکیه؟","");
			eslahSoal (3520,"کدام جزو سازندگان مطرح انیمیشن نــیست","پیکسل_دیزنی_سونی_برادران وارنر");
			eslahSoal (4752,"برای هضم راحت تر غذا ضروریست","سبزیجات_گوشت_برنج_دوغ");
			eslahSoal (4831,"در نماز های روزانه چند نوع سوره خوانده می شود","");
			eslahSoal (4972,"بازیگر نقش »مامور تامینات« در فیلم هزار دستان","");
			eslahSoal (4984,"امین حیایی در کدام فیلم طنز بازی کرده؟","");
			eslahSoal (6505,"","نصر یکم_نادر شاه_مظفرالدین شاه_بهرام چوبین");
			eslahSoal (6653,"چند متری ایستگاه های اتوبوس پارک ممنوع است","");
			eslahSoal (7013,"","سیمین غانم_هنگامه_خواجه امیری_افشین مقدم");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==5){
	
			eslahSoal (6516,"","خوارزمشاهیان_صفویان_سامانیان_سزاریان");
			eslahSoal (991,"توپ کدام ورزش کروی شکل نیست","");
			eslahSoal (1067,"این خواننده بیشتر سنتی میخواند","");
			eslahSoal (725,"","قدرت و مقاومت_جشن و شادی_تندرستی_تسلیم");
			eslahSoal (1015,"","2_5_1_10");
			eslahSoal (4629,"معروف به شهر بدون گدا","");
			eslahSoal (4718,"","خانه_مسجد_جنگ_غار");
			eslahSoal (135,"","بسکتبال_والیبال_تکواندو_شمشیربازی");
			eslahSoal (5034,"اولین سفر فضایی انسان به کجا بود","");
			eslahSoal (4785,"معجزه حضرت نوح","طوفان_تورات_شکافتن دریا_پسر چوپان");
			eslahSoal (226,"","100_10_1000_10000");
			eslahSoal (6799,"راه مقابله با بیماری کرونا","");
			eslahSoal (3218,"امتیاز دارسی در زمان کدام پادشاه رخ داد؟","");
			eslahSoal (6902,"مسابقه والیبال در چند سِت انجام میشود","");
			eslahSoal (69,"","مانی پلو_پلو اشکه_آش انار_کوفته سبزی");
			eslahSoal (3569,"»یا حی یا قیوم« ذکر کدام روز هفته است","");
			eslahSoal (1107,"","کانگرو_پلنگ_فیل_راسو");
			eslahSoal (386,"کاپیتان سابق تیم ملی والیبال؟","");
			eslahSoal (685,"پایتخت کشور لیبی","طرابلس_اتاوا_برمه_شیلی");
			eslahSoal (6657,"کدام جانور پنج چشم دارد","");
			eslahSoal (3515,"","مارلون براندو_دی کاپریو_رابرت دنیرو_تام هنکس");
			eslahSoal (4890,"کدام گیاه در بیابان رشد می کند","");
			eslahSoal (4702,"برنده بیشترین کفش طلای اروپا","");
			eslahSoal (692,"","50_200_15_170");
			eslahSoal (684,"","27_10_6_1");
			eslahSoal (6976,"»سلمان» از یاران پیامبر، اهل کجا بود","ایران_عربستان_قسطنطنیه_مصر");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==6){

			eslahSoal (5244,"خواننده آهنگ »نون و پنیر و سبزی«","ابی و داریوش_سیاوش_معین_کامران و هومن");
			eslahSoal (904,"","15_20_2_5");
			eslahSoal (4903,"جزو ثروتمندترینها و موسس فروشگاه اینترنتی آمازون","");
			eslahSoal (6374,"نقش جواد رضویان در سریال »در حاشیه«","");
			eslahSoal (5110,"سازی که به اصطلاح با آن ضرب میزنند","");
			eslahSoal (5125,"بزرگترین گونه \u200Cی میمون جهان با پوزه ای سفید رنگ","");
			eslahSoal (4839,"کدام واجب نماز، با حذف حرف دومش، کوچک ترین عدد سه رقمی خواهد شد","");
			eslahSoal (4653,"شله بریان زیره، غذای معروف کجاست؟","");
			eslahSoal (737,"","پازیریک_بالتیک_جاجیم_نخجین");
			eslahSoal (701,"حدودا چند ستاره در کهکشان راه شیری وجود دارد؟","200 میلیارد_50 میلیارد_10میلیون_300 میلیون");
			eslahSoal (3043,"","تسلا_لوگی_گراهام بل_لاجی برد");
			eslahSoal (614,"نامه پیامبر را کدام پادشاه ایرانی پاره کرد؟","");
			eslahSoal (37,"از اختراعات ابوریحان بیرونی؟","شاغول_تلسکوپ_گرامافون_گیتار");
			eslahSoal (726,"گل سنبل در هفت سین نماد چیست؟","خیر و برکت_زاد آوری_فرزانگی_عطر خوش");
			eslahSoal (72,"","پکن_تیرانا_باکو_وین");
			eslahSoal (6788,"والیبال در چه کشوری ابداع شد","");
			eslahSoal (774,"","توکیو_واشنگتن_پاریس_پکن");
			eslahSoal (5003,"تا مرد سخن نگفته باشد ....... نهفته باشد","عیب و هنرش_علم و هنرش_گوهر سخنش_تاریکی حرف");
			eslahSoal (6901,"هر کوارتر مسابقات بسکتبال چند دقیقه هست","");
			eslahSoal (541,"","اصفهان_زنجان_شیراز_بوشهر");
			eslahSoal (5026,"پادشاهان قاجار از چه قومی بودند","");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==7){

			eslahSoal (6365,"خواننده آهنگ »رفیقم کجایی دقیقا کجایی« در سریال شهرزاد","");
			eslahSoal (4799,"نخست وزیر دربار پهلوی که سیزده سال در همین سمت ماندگار بود","");
			eslahSoal (4609,"ارگ کلاه فرنگی از آثار باستانی کدام شهرستان است","");
			eslahSoal (226,"یک متر چند میلی متر است؟","1000_10_100_10000");
			eslahSoal (6739,"","26_4_50_100");
			eslahSoal (1100,"","سگ آبی_عنکبوت_تمساح_گوزن");
			eslahSoal (470,"سبکی از فیلم که شخصیتها درگیر مشکلات احساسی میشوند","درام_جنایی_سو رئال_اجتماعی");
			eslahSoal (428,"آبشار سمیرم در کدام استان قرار دارد؟","");
			eslahSoal (12,"یکی از سواحل پر از زباله ایران","مازندران_چابهار_عسلویه_هرمزگان");
			eslahSoal (950,"","میکل آنژ_داوینچی_ ون گوگ_یوهانس فرمیر");
			eslahSoal (691,"زنان حدودا روزی چند تار مو از دست میدهند؟","70_25_200_110");
			eslahSoal (4732,"بازیگر نقش »بزرگ اقا« در سریال شهرزاد","علی نصیریان_مهدی سلطانی_مهران رجبی_محمدعلی کشاورز");
			eslahSoal (4678,"کشف »محمد بن زکریای رازی« پزشک و کیمیاگر ایرانی؟","");
			eslahSoal (6991,"","آکاردئون_سنج_ماراکا_قاشقک");
			eslahSoal (991,"","فوتبال آمریکایی_چوگان_بسکتبال_بیسبال انگلیسی");
			eslahSoal (6913,"نمازی که بعد از وقوع سانحه طبیعی خوانده میشود","");
			eslahSoal (6298,"سرزمین یخبندان لقب کجاست","");
			eslahSoal (7030,"دسر کُره ای متشکل از سبزیجات تند و ترش","");
			eslahSoal (755,"","بیش از 10 میلیون_بیش از 16 میلیون_کمتر از 3 میلیون_کمتر از 5 میلیون");
			eslahSoal (763,"تلسکوپی که توانایی تصویربرداری از 13 میلیارد سال پیش را دارد","جیمز وب_هابل_هیتومی_اسپکتر آرجی");
			eslahSoal (1071,"","دوزله_ویالون_دیلم_سنتور");
			eslahSoal (66,"دمی بلغور غذای کدام منطقه است؟","");
			eslahSoal (4723,"سوغات شهرستان محلات چیست","");
			eslahSoal (218,"","129_57_1320_450");
			eslahSoal (4674,"","خرس_سنجاب_کلاغ_شیر");
			eslahSoal (622,"","غار حرا_کعبه_مدینه_شام");
			eslahSoal (3444,"","لیدا فریمان_نجمه آبتین_جمیله سروری_نسیم یوسفی");
			eslahSoal (1089,"نقشه ایران شبیه چه حیوانیست","");
			eslahSoal (31,"ابزاری آهنی، مخصوص سوراخ کردن؟","");
			eslahSoal (121,"کتاب شعر »حدیقه الحقیقه« اثر کیست؟","");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==8){

			eslahSoal (117,"","سرود درد_آرش_ماه نو_مرغان آواره");
			eslahSoal (784,"تعداد وزیران هیأت دولت در ایران؟","19_4_12_30");
			eslahSoal (3213,"","ششم_اول_سوم_نهم");
			eslahSoal (587,"جایگاه DNA در کدام قسمت سلول است؟","");
			eslahSoal (3102,"","مرمره_هامون_آزوف_کاراییب");
			eslahSoal (690,"در بدن انسان چند نوع دستگاه عصبی وجود دارد","");
			eslahSoal (6420,"کدامیک از دیدنی های گیلان نــیست","");
			eslahSoal (3114,"فامیلی »رونالدو« ستاره فوتبال برزیلی ","نازاریو_کریستیانو_آندرسا_بکام");
			eslahSoal (508,"","نمک_خیار_ترشی_ماست");
			eslahSoal (1050,"","سپیده_گلپا_سراج_هایده");
			eslahSoal (430,"کلیسای ارامنه با نام »گاراپت مقدس« در کجاست؟","");
			eslahSoal (123,"","خواجه عبداله انصاری_رودکی_خواجوی کرمانی_حمیدسبزواری");
			eslahSoal (313,"","قرمز_زرد_یشمی_سفید");
			eslahSoal (5171,"","رضا گلزار_امین حیایی_حمید گودرزی_سام درخشانی");
			eslahSoal (3285,"موسس سلسله غزنویان؟","آلپ تگین_سلطان مسعود_مودود_انوشیروان");
			eslahSoal (5218,"»ترمه« چیست","");
			eslahSoal (4713,"","موش_وزق_سمندر_قورباغه");
			eslahSoal (891,"پر درآمد ترین تنیس باز جهان چه کسی است؟","");
			eslahSoal (6879,"فضاپیمایی که برای مطالعه سیاره مشتری پرتاب شد","گالیله_ویچر_دیسکاوری_امید");
			eslahSoal (3346,"خنجرباری شیرینی سنتی کدام شهر است؟","");
			eslahSoal (6451,"از دیدنی های استان فارس","تخت جمشید_سی و سه پل_برج میلاد_دربند");
			eslahSoal (4936,"لقب امام نهم شیعیان","");
			eslahSoal (3132,"کلیله و دمنه را کدام شاعر ایرانی به نظم درآورد","");
			eslahSoal (207,"","بابل_یزد_کرمان_رشت");
			eslahSoal (490,"","آزیتا حاجیان_گوهر خیراندیش_حمیده خیرآبادی_شهره لرستانی");
			eslahSoal (101,"»کارنامه بلخ« اثر کدام شاعر است؟","سنایی غزنوی_حافظ_خواجوی کرمانی_شیخ طوسی");
			eslahSoal (86,"پایتخت کشور بلژیک ؟","");
			eslahSoal (4704,"کدام حیوان خزنده نیست","");
			eslahSoal (3572,"ام الکتاب لقب کدام سوره قرآن است؟","");
			eslahSoal (5041,"غذای معروف کشور افغانستان","");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==9){

			eslahSoal (294,"لباس ورزش جودو معمولا چه رنگیست؟","آبی_سیاه_سبز_قرمز");
			eslahSoal (6370,"نقش معلم در مجموعه »مبصر پنج ساله کلاس«","");
			eslahSoal (6878,"نام کدام منطقه در قرآن آمده؟","");
			eslahSoal (431,"اروند رود از کدام شهر میگذرد؟","آبادان_اهواز_کنگان_بوشهر");
			eslahSoal (4922,"چرا مورچه دانه های گندم را نصف میکند","جوانه نزند_سبک شود_تقسیم کار_قابل حمل شود ");
			eslahSoal (3479,"نتیجه تقسیم را چه می\u200Cگویند؟","");
			eslahSoal (6457,"کدامیک جزو داوران فصل 1 برنامه »عصر جدید« نیست","");
			eslahSoal (4804,"کدام بازیگر فیلم عاشقانه »دلشکسته« نیست","");
			eslahSoal (220,"سلسله اشکانیان چند سال حکومت کرد؟","");
			eslahSoal (1019,"سلسله پادشاهی قبل از پهلوی در ایران","");
			eslahSoal (204,"بنیان گذار سلسله هخامنشی؟","");
			eslahSoal (3280,"شورش معروف اسپارتاکوس، همزمان با کدام سلسله ایرانی بود؟","");
			eslahSoal (3283,"بنیان گذار سلسله ساسانیان ","");
			eslahSoal (5179,"بعد از هخامنشیان چه سلسله ای در ایران حکومت کرد؟","");
			eslahSoal (107,"در یخبندان، زمان توقف اتومبیل چند برابر افزایش می یابد؟","");
			eslahSoal (4697,"اصول دین مورد توافق مذاهب اسلام چندتاست","");
			eslahSoal (7063,"لپه ی قیمه از کدامیک تهیه میشود","");
			eslahSoal (5220,"کدام مورد مربوط به فوتبال نیست","");
			eslahSoal (4599,"کدامیک غذا را گرم میکند","اجاق_فارنهایت_یخچال_توربین");
			eslahSoal (446,"بزرگترین صادر کننده گندم کدام کشور است؟","روسیه_چین_هند_برزیل");
			eslahSoal (10071,"","روسیه_پاکستان_استرالیا_الجزایر");
			eslahSoal (509,"","علی صادقی_مهران غفوریان_رضا عطاران_حمید لولایی");
			eslahSoal (1077,"منطقه\u200Cای دارای درختان خاردار و بوته\u200Cهای کوتاه","استپ_جلگه_دامنه_سراشیب");
			eslahSoal (3282,"","آرتمیس_یوتاب_آتوسا_زرمهر");
			eslahSoal (6381,"","بیژن بنفشه خواه_ارژنگ امیرفضلی_جواد رضویان_محسن تنابنده");
			eslahSoal (4894,"خواننده تیتراژ سریال شب های برره","");
			eslahSoal (866,"تنها عضو بدن که خون در آن وجود ندارد؟","");
			eslahSoal (4898,"از ملزومات ورزش هاکی؟","اسکیت_تور هوایی_آب_وزنه");
			eslahSoal (539,"مرکز صنایع دستی چرمی در دوره قاجار؟","");
			eslahSoal (68,"»فرنی فشکل« از دسر های معروف کجاست؟","گیلان_چابهار_ایلام_فارس");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}else if(ver ==10){


			eslahSoal (480,"کدامیک در خون عامل دفاعی است؟","");
			eslahSoal (384,"","زرد آبی_سفید یکدست_نارنجی_سفید آبی");
			eslahSoal (1096,"","قورباغه_مورچه_ملخ_مگس");
			eslahSoal (543,"مهمترین صنایع دستی استان قزوین؟","");
			eslahSoal (3366,"جزو سازهای تیغه ای است؟","");
			eslahSoal (3012,"لقب امام چهارم شیعیان چیست؟","");
			eslahSoal (413,"کارگردان فیلم طنز »مارمولک«","");
			eslahSoal (1017,"در ایران کدام تقویم قدیمی تر بوده؟","فرس هخامنشی_گاهشمار زرتشتی_شمسی_قمری");
			eslahSoal (296,"","کاراته_تکواندو_جودو_تیراندازی");
			eslahSoal (3061,"","انونس_کلاکت_پیش پرده_تیتراژ");
			eslahSoal (5208,"","پارچه_گیوه_نوعی نخ_شیرینی");
			eslahSoal (3035,"ساکنان قاره آمریکا قبل از ورود مهاجران اروپایی؟","سرخپوستان_آفریقایی ها_بدون ساکن_سیاه پوستان");
			eslahSoal (885,"","جوجیتسو_شوتوکان_گوجوریو_وادوریو");
			eslahSoal (3403,"گوشه رهاوی در کدام دستگاه موسیقی است؟","");
			eslahSoal (3117,"پله با چه عنوانی در دنیای فوتبال معروف است؟","پادشاه_پروفسور_جادوگر_دیوار");
			eslahSoal (62,"»یخمه ترش« از غذاهای معروف کدام شهر است؟","");
			eslahSoal (930,"","قاوال_تیمپانی_قانون_عود");
			eslahSoal (611,"","والی_درایو_دراپ_نت");
			eslahSoal (179,"","رستگاری در شاوشنگ_گیم آف ترونز_ماتریکس_جنگ ستارگان");
			eslahSoal (4762,"","مرغ سپید_درخت بید_دمپایی سعید_دود سیگار");
			eslahSoal (6866,"","ابو ریحان بیرونی_سنایی_عمر خیام_خواجه نصیر طوسی");
			eslahSoal (354,"","گیلان_خوزستان_تبریز_اردبیل");
			eslahSoal (3421,"به طور متوسط یک فوتبالیست در یک بازی چند کیلومتر می\u200Cدود","12_20_5_34");
			ver++;PlayerPrefs.SetInt ("DbEsLh", ver);
		}
	}


	public string DbRowCount()
	{
		string s=".." ;
		var count1 = _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM Words");

		var query = _connection.Table<Words>().Where(x => (x.Num == (10080)));
        if (query.ToList().Count > 0)
        {
            s="true";
        }else{
        	s="false";
        }
		return count1+" "+s;
	}

	public bool rowExist(int NumRow)
	{
        IEnumerable<Words> query = _connection.Table<Words>().Where(x => x.Num == (NumRow));
        if(query.ToList().Count>0)
        {
        	return true;
        }
        else{
        	return false;
        }
	}

	public Person GetJohnny(){

		return _connection.Table<Person>().Where(x=>x.Name=="Johnny").FirstOrDefault();
	}

	public Person CreatePerson(){

		var p = new Person{
			Name="Johnny",
			Surname="Mnemonic",
			Age=21
		};

		_connection.Insert(p);
		return p;
	}
}
