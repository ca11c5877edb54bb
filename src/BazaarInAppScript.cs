/*
 * Routes in-app purchases through one of two billing back ends chosen by an integer store type.
 * Type 1 uses BazaarBilling with callback lambdas, and type 0 uses Zarinpal through static events
 * that Start subscribes and OnDestroy removes. Every successful purchase reaches
 * giveProductToUser, either straight from the Zarinpal event or after a Bazaar consume completes.
 * giveProductToUser turns the product id into coin and item grants stored in PlayerPrefs, then
 * tells the component on gmmngr to refresh. The page field picks which companion component,
 * GameManagerScript or MenuButtonScript, receives dialogs and refresh calls, so it must be set
 * before any purchase callback fires.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using CafeBazaar.Billing;
using ZarinpalIAB;

public class BazaarInAppScript : MonoBehaviour
{
   /// <summary>
   /// These product ids are passed to GetInventory and GetSkuDetails. giveProductToUser matches the
   /// same strings, so an id added here grants nothing until it has a matching branch there.
   /// </summary>
   private string[] skuArray = { "500khas", "1000khas", "5000khas", "20000crtkhas", "6khas", "7khas", "8khas", "6khas_Offer", "1000crtkhas", "9khas_Offer", "29000khasNew" };
 /// <summary>
 /// The object whose GameManagerScript or MenuButtonScript gets UpdateCc, hideDialog and news
 /// calls. It is dereferenced without a null check, so it must be assigned whenever page is 0 or 1.
 /// </summary>
 public GameObject gmmngr;
	
    /// <summary>
    /// In the dialog helpers, 0 selects GameManagerScript and any other value selects
    /// MenuButtonScript. giveProductToUser and GetSkuNews act only on exactly 0 or 1.
    /// </summary>
    public int page = 0;
    /// <summary>
    /// Overwritten from MultiStore.iabType on every purchaseProduct call. A value of 1 buys through
    /// BazaarBilling, 0 through Zarinpal, and any other value starts no purchase.
    /// </summary>
    public int iabType;


    void Start()
    {
            Debug.Log("page>>>>  "+page+"    gmmngr full: "+ (gmmngr != null).ToString() );
        // Zarinpal reports results through static events, so each instance subscribes here and
        // must remove the very same handlers in OnDestroy. Otherwise the static events would keep
        // calling into a destroyed component.
        Zarinpal.StoreInitialized += Zarinpal_StoreInitialized;
        Zarinpal.StoreInitializeFailed += Zarinpal_StoreInitializeFailed;

        Zarinpal.PurchaseSucceed += Zarinpal_PurchaseSucceed;
        Zarinpal.PurchaseFailed += Zarinpal_PurchaseFailed;
        Zarinpal.PurchaseFailedToStart += Zarinpal_PurchaseFailedToStart;

        Zarinpal.PaymentVerificationSucceed += Zarinpal_PaymentVerificationSucceed;
        Zarinpal.PaymentVerificationFailed += Zarinpal_PaymentVerificationFailed;

        Zarinpal.QuerySkuDetailsSucceeded += Zarinpal_QuerySkuDetailsSucceeded;
        Zarinpal.QuerySkuDetailsFailed += Zarinpal_QuerySkuDetailsFailed;
    }
    void OnDestroy()
    {
            Debug.Log("page>>>>  "+page+"    gmmngr full: "+ (gmmngr != null).ToString()+"    "+gameObject.name );
        Zarinpal.StoreInitialized -= Zarinpal_StoreInitialized;
        Zarinpal.StoreInitializeFailed -= Zarinpal_StoreInitializeFailed;

        Zarinpal.PurchaseSucceed -= Zarinpal_PurchaseSucceed;
        Zarinpal.PurchaseFailed -= Zarinpal_PurchaseFailed;
        Zarinpal.PurchaseFailedToStart -= Zarinpal_PurchaseFailedToStart;

        Zarinpal.PaymentVerificationSucceed -= Zarinpal_PaymentVerificationSucceed;
        Zarinpal.PaymentVerificationFailed -= Zarinpal_PaymentVerificationFailed;

        Zarinpal.QuerySkuDetailsSucceeded -= Zarinpal_QuerySkuDetailsSucceeded;
        Zarinpal.QuerySkuDetailsFailed -= Zarinpal_QuerySkuDetailsFailed;
    }

    /// <summary>
    /// This is static, so it can run before any instance exists. Type 1 starts BazaarBilling and
    /// only logs the outcome. Type 0 calls Zarinpal.Initialize, whose result arrives through
    /// StoreInitialized or StoreInitializeFailed. Any other value initializes nothing.
    /// </summary>
    public static void InitIAB(int iabTypeee)
    {

       

        Debug.Log("Initializing IAB ... "+iabTypeee);
        if (iabTypeee == 1)
        {
            BazaarBilling.Init(result =>
                {
                    if (result.Successful)
                    {
                        Debug.Log("BazaarBilling is inited.");
                    }
                    else
                    {
                        Debug.Log("BazaarBilling Can't init !");
                    }
                });


        }
        else if (iabTypeee == 0)
        {
            Zarinpal.Initialize();
        }

        Debug.Log(" ... ");
    }

    public void opnZarinPal()
    {
     
        // The scene is loaded by name, so it must be included in the build settings for the load
        // to succeed.
        SceneManager.LoadSceneAsync("ZarinpalExampleScene");

    }
    public bool bazaarInited()
    {
        Debug.Log("Bazaar inited? " + BazaarBilling.IsInited);
        return BazaarBilling.IsInited;
    }

    /// <summary>
    /// qeimat is used only on the Zarinpal path, where it is the first argument to PaymentRequest;
    /// the Bazaar path ignores it.
    /// </summary>
    public void purchaseProduct(String sku, long qeimat)
    {
        iabType=  MultiStore.iabType;
        if (iabType == 1 )
        {

            // On Bazaar success the purchase is consumed before anything is granted, because
            // giveProductToUser runs only inside Consume's success callback. A purchase whose
            // consume fails stays owned, and GetPurchases can consume it later.
            BazaarBilling.Purchase(sku, "Test", result =>
            {
                if (result.Successful)
                {
                    var purchase = result.Body;
                    
                    Consume(sku);

                    ShowDialogg("خرید موفقیت آمیز بود.\nبرای دریافت سکه کمی\nصبر کنید", false);
                }
                else
                {
                       ShowDialogg("خرید تکمیل نشد...", true);
                }
            });

        }
        else if (iabType == 0)
        {
             Debug.Log("page::::  "+page+"    gmmngr full: "+ (gmmngr != null).ToString() );
            // This call returns nothing. The outcome arrives later through the PurchaseSucceed,
            // PurchaseFailed or PurchaseFailedToStart handlers subscribed in Start.
            Zarinpal.BillingPlatform.PaymentRequest( qeimat, "توضیح", sku);
        }
        
    }
    /// <summary>
    /// A Bazaar-only purchase that neither consumes nor grants anything on success; only a failure
    /// shows a dialog.
    /// </summary>
    public void purchaseProductAndDontConsume(String sku)
    {
        
    BazaarBilling.Purchase(sku, "Test", result =>
            {
                if (result.Successful)
                {
                    var purchase = result.Body;
                }
                else
                {
                       ShowDialogg("خرید تکمیل نشد...", true);
                }
            });
       
    

    }
    /// <summary>
    /// On success the product granted is the consumed purchase's ProductId, not the sku argument.
    /// On failure the purchase stays unconsumed and an error dialog is shown with its button
    /// enabled.
    /// </summary>
    public void Consume(String sku)
    {
        BazaarBilling.Consume(sku, result =>
            {
                if (result.Successful)
                {
                    var consumedPurchase = result.Body;
                    giveProductToUser(consumedPurchase.ProductId);
                }
                else
                {
                      ShowDialogg("خطا! خرید اضافه نــشد؛\nدوباره همان بسته را لمس\nکنید تا سکه اضافه شود", true);

                }
            });
    }
    public void Suscribe()
    {
        BazaarBilling.Subscribe("substest", "Test", result =>
        {
            if (result.Successful)
            {
                var sharedPurchase = result.Body;
            }
        });
    }
    public void GetInventory()
    {
        BazaarBilling.GetInventory(skuArray, result =>
            {
                if (result.Successful)
                {
                    var inventory = result.Body;
                    foreach (var pProduct in inventory.Purchases)
                    {
                    }
                    foreach (var sProduct in inventory.Products)
                    {
                    }
                }
            });
    }
    public void GetSkuDetails()
    {
        BazaarBilling.GetSkuDetails(skuArray, result =>
            {
                if (result.Successful)
                {
                    var products = result.Body;
                    foreach (var product in products)
                    {
                    }
                }
            });
    }

    /// <summary>
    /// Fetches details for the single id "1000crtkhas". Only on page 1 is each product's
    /// Description passed to MenuButtonScript.preparOrshowNews; on page 0 the result is fetched but
    /// not shown.
    /// </summary>
    public void GetSkuNews()
    {
         Debug.Log("GetSkuDetails List ... ");
        BazaarBilling.GetSkuDetails(new string[1] { "1000crtkhas" }, result =>
            {
                if (result.Successful)
                {
                    var products = result.Body;
                    foreach (var product in products)
                    {
                       
                        if (page == 1)
                        {
                            gmmngr.GetComponent<MenuButtonScript>().preparOrshowNews(true, product.Description);
                        }

                    }
                }else
                {
                   Debug.Log("GetSkuNews : Error");
                }
            });
    }
    /// <summary>
    /// Recovers Bazaar purchases that were never consumed. The first consumable found is consumed,
    /// which grants it through Consume, and then the loop stops. For example, with two pending
    /// consumables A and B, only A is handled on this call and B waits for the next one.
    /// Subscriptions are only logged. GetSkuNews runs only when there are no purchases at all.
    /// </summary>
    public void GetPurchases()
    {
        Debug.Log("GetPurchases List ... ");
        BazaarBilling.GetPurchases(result =>
            {
                if (result.Successful)
                {
                    var products = result.Body;
                    if(products.Count > 0)
                    {
                        Debug.Log("you have some purchase:     Consume  -Or-  update Ui if subcribe");
                        foreach(var product in products)
                        {
                            if(product.ProductType == ProductType.Consumable)
                            {
                                
                                ShowDialogg("سکه خرید قبلی شما داده نشده...\nبرای دریافت سکه کمی صبر کنید", false);
                                Consume(product.ProductId);
                                break;
                            }else{
                                if(product.ProductType == ProductType.Subs)
                                {
                                    Debug.Log("nice :) you have a Profesional Version of Game ");
                                }
                            }
                        }
                    }else
                    {
                        GetSkuNews();
                    }
                    
                }else
                {
                   Debug.Log("Get_PurchasesList : Error");
                }
            });
    }



    private void Zarinpal_StoreInitialized()
    {
        Debug.Log("Store initialized.");
    }

    private void Zarinpal_StoreInitializeFailed(string error)
    {
        Debug.Log("Store failed to initialize." + error);
    }
    /// <summary>
    /// Holds the authority from the last successful Zarinpal purchase. While it is null or empty,
    /// Verify only logs and does not verify.
    /// </summary>
    string _purchaseAuthority = null;

    /// <summary>
    /// The product is granted at once from obj.ProductID. Verification is a separate step through
    /// Verify, and its handlers only log and show dialogs.
    /// </summary>
    private void Zarinpal_PurchaseSucceed(PurchaseZrinPal obj)
    {
        _purchaseAuthority = obj.Authority;
        Debug.Log("Purchase Successful"+obj.ToString());
    ShowDialogg("خرید موفقیت آمیز بود.\nبرای دریافت سکه کمی\nصبر کنید", false);

         giveProductToUser(obj.ProductID);

    }

    private void Zarinpal_PurchaseFailed(string error)
    {
        Debug.Log("Purchase failed." + error);
ShowDialogg("خرید تکمیل نشد...", true);
    
    }

    private void Zarinpal_PurchaseFailedToStart(string error)
    {
        Debug.Log("Purchase failed to start ." + error);
        ShowDialogg("خطا ! طفا دوباره امتحان کنید...", true);
    }

    private void Zarinpal_PaymentVerificationSucceed(VerifyPayment verifyPayment)
    {
        Debug.Log("Payment Verification Succeed ."+verifyPayment);
    ShowDialogg("عملیات خرید با موفقیت انجام شد", true);
    
    
    
    }

    private void Zarinpal_PaymentVerificationFailed(string error)
    {
        Debug.Log("Payment Verification Failed ." + error);
     ShowDialogg("خرید تایید نشد", true);
    }

    /// <summary>
    /// Only the number of returned products is logged; the list itself is not stored.
    /// </summary>
    private void Zarinpal_QuerySkuDetailsSucceeded(List<SkuInfo> products)
    {
        Debug.Log("Query Sku Details Succeeded . number of products "+products.Count);
    }

    private void Zarinpal_QuerySkuDetailsFailed(string error)
    {
        Debug.Log("Query Sku Details Failed ." + error);
    }

    /// <summary>
    /// Requests payment for the fixed id "test_product" with no amount. This differs from
    /// purchaseProduct, which goes through Zarinpal.BillingPlatform.PaymentRequest.
    /// </summary>
    public void Purchase()
    {
        Zarinpal.PaymentRequest("test_product");
    }

    /// <summary>
    /// Uses the same fixed id as Purchase, together with the authority saved by
    /// Zarinpal_PurchaseSucceed.
    /// </summary>
    public void Verify()
    {
        if (!(string.IsNullOrEmpty(_purchaseAuthority)))
        {
            Debug.Log("verifying purchase with authority : " + _purchaseAuthority);
            Zarinpal.VerifyPayment("test_product", _purchaseAuthority);
        }
        else
        {
            Debug.Log("failed to verify purchase because _purchaseAuthority is null");
        }
    }

    /// <summary>
    /// The result arrives through QuerySkuDetailsSucceeded or QuerySkuDetailsFailed.
    /// </summary>
    public void QuerySkuDetails()
    {
        
        Zarinpal.QuerySkuDetails();
        Debug.Log("page====  "+page+"    gmmngr full: "+ (gmmngr != null).ToString() );
    }

  /// <summary>
  /// Maps a product id to its rewards. Most branches add coins through SaveCc and raise item
  /// counters in PlayerPrefs. Each counter is read with its own default of 3, 4 or 1, so a first
  /// grant counts up from that default; for example, "500khas" on a fresh install moves PpKmHzz
  /// from 3 to 4. An unknown id grants nothing but still reaches the refresh at the end.
  /// </summary>
  private void giveProductToUser(string productId)
        {
           
                        if (productId == "500khas")
                        {
                           

                            SaveCc(1500, "itemPk1", productId);

                            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+1 );
                            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+1 );
                           

              ShowDialogg("+1500  سکه و 2 کمک\nاضافه شد", true);
             
                        }else if (productId == "1000khas")
                        {

                            SaveCc(3000, "itemPk2", productId);

                            
                            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+2 );
                            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+2 );
                            
                             
                PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+1 );
                PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+1 );


              ShowDialogg("+3000 سکه و 6 کمک\nاضافه شد", true);
                            
                        }

                        else if (productId == "5000khas")
                        {
                           
                            SaveCc(1700, "itemPk3", productId);

             ShowDialogg("+1700 سکه اضافه شد", true);

                            
                        }else if (productId == "20000crtkhas")
                        {
                           

                            SaveCc(7000, "itemPk4", productId);

             ShowDialogg("+7000 سکه اضافه شد", true);

                       }else if (productId == "6khas")
                        {
                           

                            SaveCc(24000, "itemPk5", productId);

             ShowDialogg("+24000 سکه اضافه شد", true);

                        }else if (productId == "7khas")
                        {
                           

                            SaveCc(6500, "itemPk6", productId);

            PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+5 );
            PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+5 );

            
            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+10 );
            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+10 );
            PlayerPrefs.SetInt( "QqKmTrtb", PlayerPrefs.GetInt("QqKmTrtb", 1)+5 );
            PlayerPrefs.SetInt( "ZBvBshrbb", PlayerPrefs.GetInt("ZBvBshrbb", 1)+5 );
            

              ShowDialogg("+6500 سکه و مجموعا 35 کمک\nو 5 شربت اضافه شد", true);


                        }else if (productId == "8khas")
                        {
                           

                            SaveCc(19000, "itemPk7", productId);

            PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+12 );
            PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+12 );

            
            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+20 );
            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+20 );
            PlayerPrefs.SetInt( "QqKmTrtb", PlayerPrefs.GetInt("QqKmTrtb", 1)+12 );
            PlayerPrefs.SetInt( "ZBvBshrbb", PlayerPrefs.GetInt("ZBvBshrbb", 1)+12 );

              ShowDialogg("+19000 سکه و مجموعا 76 کمک\nو 12 شربت اضافه شد", true);


                        }else if (productId == "6khas_Offer")
                        {
                           

                            // This pack's contents come from the '@'-separated string stored under
                            // NERjyzeee rather than from constants here.
                            SaveOfferAchiv("itemPk_Offr", productId);

             ShowDialogg("همه آیتم ها اضافه شد", true);

                       }else if (productId == "9khas_Offer")
                        {
                           

                            SaveCc(4000, "itemPk_Offr02", productId);

            PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+4 );
            PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+4 );
            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+8 );
            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+8 );
             
            PlayerPrefs.SetInt( "takhfff", 0 );
            PlayerPrefs.SetInt( "LevelOfferShow", 0 );
            

              ShowDialogg("+4000 سکه و 24 کمک\nاضافه شد", true);

                       }else if (productId == "29000khasNew")
                        {
                           

                            SaveCc(4000, "itemPk_Offr03", productId);

            PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+7 );
            PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+7 );
            PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+7 );
            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+7 );
            PlayerPrefs.SetInt( "QqKmTrtb", PlayerPrefs.GetInt("QqKmTrtb", 1)+7 );
            PlayerPrefs.SetInt( "ZBvBshrbb", PlayerPrefs.GetInt("ZBvBshrbb", 1)+7 );
            PlayerPrefs.SetInt( "takhfff_3", 0 );
            PlayerPrefs.SetInt( "LevelOfferShow_3", 0 );
            

              ShowDialogg("+19000 سکه و مجموعا 35 کمک\nو 7 شربت اضافه شد", true);

                       }else if (productId == "1000crtkhas")
                        {
                           

                            

             ShowDialogg("همه آیتم ها اضافه شد", true);

                       }
					   
					   
					   // Runs for every id, known or not, and passes the id to the page
					   // component's UpdateCc. For page values other than 0 or 1, nothing is
					   // refreshed.
					   if (page == 0)
                        {
                            gmmngr.GetComponent<GameManagerScript>().UpdateCc(productId);
                        }
                        else if (page == 1)
                        {
                            gmmngr.GetComponent<MenuButtonScript>().UpdateCc(productId);
                        }
        }
		
         
            /// <summary>
            /// The coin total is stored Base64-encoded under lxRvCl, and a plain copy minus 10 goes
            /// under lxRvClFk. Example: a stored 100 plus AdxRvC 1500 gives 1600 saved encoded, and
            /// 1590 in lxRvClFk. If the decoded text is not a number, int.Parse throws and nothing
            /// after it is saved.
            /// </summary>
            private void SaveCc(int AdxRvC, string itemName,string sku)
        {
            int bffgh78 = int.Parse(decoood(PlayerPrefs.GetString("lxRvCl", "NjAw")));
            bffgh78 += AdxRvC;
            PlayerPrefs.SetString("lxRvCl", encoood(bffgh78.ToString()));
            PlayerPrefs.SetInt("lxRvClFk", bffgh78 - 10);
            PlayerPrefs.SetInt(itemName, PlayerPrefs.GetInt(itemName, 0) + 1);
            // srvByItm accumulates records of the form sku+value++1, where value is the int under
            // yWhlv (0 if missing). An underscore separator is added only when the existing string
            // is longer than 2 characters. Example: "" becomes "500khas+3++1", and then
            // "500khas+3++1_1000khas+3++1".
            string mnmlm =   PlayerPrefs.GetString("srvByItm");

		if(mnmlm.Length > 2 )
          {
            mnmlm=mnmlm+"_";
              
          }
                        mnmlm= mnmlm +sku+"+"+PlayerPrefs.GetInt("yWhlv")+"++1";
                    
           PlayerPrefs.SetString("srvByItm", mnmlm);

        }


        /// <summary>
        /// NERjyzeee must hold at least eight '@'-separated integers. Indices 0 to 3 are added to
        /// four item counters, 5 and 6 name achievement keys to set when they are non-zero, and 7
        /// is the coin amount passed to SaveCc; index 4 is not read. Too few parts, or a
        /// non-numeric part, makes the method throw and stops the grant partway.
        /// </summary>
        private void SaveOfferAchiv(string itemName,string sku)
        {
             
               string[] words = PlayerPrefs.GetString("NERjyzeee").Split('@');

           PlayerPrefs.SetInt( "PpKmHzz", PlayerPrefs.GetInt("PpKmHzz", 3)+int.Parse(words[0]) );
            PlayerPrefs.SetInt( "GgKmTmm", PlayerPrefs.GetInt("GgKmTmm", 3)+int.Parse(words[1]) );
           
             
            PlayerPrefs.SetInt( "TUKmOn", PlayerPrefs.GetInt("TUKmOn", 4)+int.Parse(words[2]) );
            PlayerPrefs.SetInt( "NTKmTw", PlayerPrefs.GetInt("NTKmTw", 3)+int.Parse(words[3]) );



                    if(int.Parse(words[5])!=0)
                        PlayerPrefs.SetInt( "MMooLebsAchv"+words[5], 1 );
                    if(int.Parse(words[6])!=0)
                        PlayerPrefs.SetInt( "SSooMashAchv"+words[6], 1 );

            SaveCc(int.Parse(words[7]), itemName, sku);

           // LHEoffrSh is reset to the value stored under LHEoffrShMx, which defaults to 0.
           PlayerPrefs.SetInt("LHEoffrSh", PlayerPrefs.GetInt("LHEoffrShMx",0));
        }

            /// <summary>
            /// Stores the UTF-8 bytes as Base64, and decoood reverses this. FromBase64String throws
            /// on text that is not valid Base64.
            /// </summary>
            private string encoood(string input)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(input);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        private string decoood(string input)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(input);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
		
		
        private void hideDialog()
        {
            if (page == 0)
                gmmngr.GetComponent<GameManagerScript>().hideDialog();
            else 
            gmmngr.GetComponent<MenuButtonScript>().hideDialog();
        }



        /// <summary>
        /// ShowDialogg looks up its component on this GameObject, while hideDialog looks it up on
        /// gmmngr. The dialog component must therefore sit on the same object as this script.
        /// </summary>
        private void ShowDialogg(string expl, bool showBtn)
        {
            Debug.Log("page:  "+page);
            if (page == 0)
                GetComponent<GameManagerScript>().showDialog(expl, showBtn);
            else 
            GetComponent<MenuButtonScript>().showDialog(expl, showBtn);
        }


    }
