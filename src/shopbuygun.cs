/*
 * Runs a shop that rents each of eleven weapons for 15 minutes at a fixed price. Money and each
 * weapon's remaining seconds live in PlayerPrefs, with money defaulting to 5000 and times to 0.
 * Start loads the times, marks expired weapons as buyable, draws every countdown and wires the
 * buttons. Each buy handler checks the balance, adds 900 seconds, deducts the price, sets
 * hangisilah and calls ekraniac, which opens the confirmation panel and calls guncelle to redraw
 * the money and that one weapon's timer. Nothing in this class counts the times down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class shopbuygun : MonoBehaviour
{


    /// <summary>
    /// Shown on a weapon button after it is bought; imgbuy is shown while that weapon's time is 0
    /// or less.
    /// </summary>
    public Sprite imgselect;
    public Sprite imgbuy;
    /// <summary>
    /// Opened when a buy is tried without enough money, closed by btnclosepanel.
    /// </summary>
    public GameObject worningpanel;
    /// <summary>
    /// Confirmation panel opened by ekraniac after each successful buy and closed by
    /// btnbuypurchedok.
    /// </summary>
    public GameObject panelbuypurchedworning;

    public Button btnstart;
    public Button btnsettings;
    public Button btnfreemoney;
    public Button btnbuypurchedok;
    public Button btnearnmoney;
    public Button btnclosepanel;
    public Button btnsilah1;
    public Button btnsilah2;
    public Button btnsilah3;
    public Button btnsilah4;
    public Button btnsilah5;
    public Button btnsilah6;
    public Button btnsilah7;
    public Button btnsilah8;
    public Button btnsilah9;
    public Button btnsilah10;
    public Button btnsilah11;

    public Text txtmain_mymoney;
    public Text txtmymoney;
    /// <summary>
    /// One countdown label per weapon, written as REMAINING mm:ss from that weapon's seconds.
    /// </summary>
    public Text txttime1;
    public Text txttime2;
    public Text txttime3;
    public Text txttime4;
    public Text txttime5;
    public Text txttime6;
    public Text txttime7;
    public Text txttime8;
    public Text txttime9;
    public Text txttime10;
    public Text txttime11;
    public Text txtpurshedoaneltext;

    /// <summary>
    /// Button price labels, written only when a weapon's time is 0 or less; a purchase does not
    /// change them.
    /// </summary>
    public Text btntxt1;
    public Text btntxt2;
    public Text btntxt3;
    public Text btntxt4;
    public Text btntxt5;
    public Text btntxt6;
    public Text btntxt7;
    public Text btntxt8;
    public Text btntxt9;
    public Text btntxt10;
    public Text btntxt11;


    /// <summary>
    /// Cached remaining seconds per weapon from the int keys silah1time to silah11time; a key never
    /// saved reads as 0, so that weapon starts out buyable.
    /// </summary>
    private float silah1time;
    private float silah2time;
    private float silah3time;
    private float silah4time;
    private float silah5time;
    private float silah6time;
    private float silah7time;
    private float silah8time;
    private float silah9time;
    private float silah10time;
    private float silah11time;

    /// <summary>
    /// Picks the weapon guncelle redraws: weapon 1 uses 0, weapons 2 to 11 use their own number.
    /// The start value 1 matches no branch, so the guncelle call at the end of Start redraws only
    /// the money.
    /// </summary>
    int hangisilah = 1;


    // Start is called before the first frame update
    void Start()
    {
        // Stored values are whole seconds; keeping them as floats lets the division and modulo
        // below work without casts.
        silah1time = PlayerPrefs.GetInt("silah1time", 0);
        silah2time = PlayerPrefs.GetInt("silah2time", 0);
        silah3time = PlayerPrefs.GetInt("silah3time", 0);
        silah4time = PlayerPrefs.GetInt("silah4time", 0);
        silah5time = PlayerPrefs.GetInt("silah5time", 0);
        silah6time = PlayerPrefs.GetInt("silah6time", 0);
        silah7time = PlayerPrefs.GetInt("silah7time", 0);
        silah8time = PlayerPrefs.GetInt("silah8time", 0);
        silah9time = PlayerPrefs.GetInt("silah9time", 0);
        silah10time = PlayerPrefs.GetInt("silah10time", 0);
        silah11time = PlayerPrefs.GetInt("silah11time", 0);

        Debug.Log("silah1time" + silah1time);

        // A time of 0 or less means no active rental, so the button gets the buy sprite and its
        // price; otherwise sprite and text are not touched here.
        if (silah1time <= 0)
        {
            btnsilah1.image.sprite = imgbuy;
            btntxt1.text = "Pay $ 300 for 15min";
        }

        if (silah2time <= 0)
        {
            btnsilah2.image.sprite = imgbuy;
            btntxt2.text = "Pay $ 500 for 15min";
        }

        if (silah3time <= 0)
        {
            btnsilah3.image.sprite = imgbuy;
            btntxt3.text = "Pay $ 750 for 15min";
        }

        if (silah4time <= 0)
        {
            btnsilah4.image.sprite = imgbuy;
            btntxt4.text = "Pay $ 800 for 15min";
        }

        if (silah5time <= 0)
        {
            btnsilah5.image.sprite = imgbuy;
            btntxt5.text = "Pay $ 1000 for 15min";
        }

        if (silah6time <= 0)
        {
            btnsilah6.image.sprite = imgbuy;
            btntxt6.text = "Pay $ 1250 for 15min";
        }

        if (silah7time <= 0)
        {
            btnsilah7.image.sprite = imgbuy;
            btntxt7.text = "Pay $ 1400 for 15min";
        }

        if (silah8time <= 0)
        {
            btnsilah8.image.sprite = imgbuy;
            btntxt8.text = "Pay $ 1550 for 15min";
        }

        if (silah9time <= 0)
        {
            btnsilah9.image.sprite = imgbuy;
            btntxt9.text = "Pay $ 1750 for 15min";
        }

        if (silah10time <= 0)
        {
            btnsilah10.image.sprite = imgbuy;
            btntxt10.text = "Pay $ 1950 for 15min";
        }

        if (silah11time <= 0)
        {
            btnsilah11.image.sprite = imgbuy;
            btntxt11.text = "Pay $ 2000 for 15min";
        }

        // Minutes are seconds divided by 60 and floored, seconds are the remainder: 905 gives 15
        // and 5, shown as REMAINING 15:05, and an unbought weapon shows REMAINING 00:00.
        txttime1.text = "REMAINING " + Mathf.Floor(silah1time / 60).ToString("00") + ":" + Mathf.Floor(silah1time % 60).ToString("00");
        txttime2.text = "REMAINING " + Mathf.Floor(silah2time / 60).ToString("00") + ":" + Mathf.Floor(silah2time % 60).ToString("00");
        txttime3.text = "REMAINING " + Mathf.Floor(silah3time / 60).ToString("00") + ":" + Mathf.Floor(silah3time % 60).ToString("00");
        txttime4.text = "REMAINING " + Mathf.Floor(silah4time / 60).ToString("00") + ":" + Mathf.Floor(silah4time % 60).ToString("00");
        txttime5.text = "REMAINING " + Mathf.Floor(silah5time / 60).ToString("00") + ":" + Mathf.Floor(silah5time % 60).ToString("00");
        txttime6.text = "REMAINING " + Mathf.Floor(silah6time / 60).ToString("00") + ":" + Mathf.Floor(silah6time % 60).ToString("00");
        txttime7.text = "REMAINING " + Mathf.Floor(silah7time / 60).ToString("00") + ":" + Mathf.Floor(silah7time % 60).ToString("00");
        txttime8.text = "REMAINING " + Mathf.Floor(silah8time / 60).ToString("00") + ":" + Mathf.Floor(silah8time % 60).ToString("00");
        txttime9.text = "REMAINING " + Mathf.Floor(silah9time / 60).ToString("00") + ":" + Mathf.Floor(silah9time % 60).ToString("00");
        txttime10.text = "REMAINING " + Mathf.Floor(silah10time / 60).ToString("00") + ":" + Mathf.Floor(silah10time % 60).ToString("00");
        txttime11.text = "REMAINING " + Mathf.Floor(silah11time / 60).ToString("00") + ":" + Mathf.Floor(silah11time % 60).ToString("00");

        // Listeners are added here once, as Start runs once per component, so each click fires one
        // handler.
        btnbuypurchedok.onClick.AddListener(TaskOnClickok);

        btnclosepanel.onClick.AddListener(TaskOnClickclosepanel);

        btnsilah1.onClick.AddListener(TaskOnClicksilah1);
        btnsilah2.onClick.AddListener(TaskOnClicksilah2);
        btnsilah3.onClick.AddListener(TaskOnClicksilah3);
        btnsilah4.onClick.AddListener(TaskOnClicksilah4);
        btnsilah5.onClick.AddListener(TaskOnClicksilah5);
        btnsilah6.onClick.AddListener(TaskOnClicksilah6);
        btnsilah7.onClick.AddListener(TaskOnClicksilah7);
        btnsilah8.onClick.AddListener(TaskOnClicksilah8);
        btnsilah9.onClick.AddListener(TaskOnClicksilah9);
        btnsilah10.onClick.AddListener(TaskOnClicksilah10);
        btnsilah11.onClick.AddListener(TaskOnClicksilah11);

        // With hangisilah still 1, this call fills only the two money labels.
        guncelle();
    }

    void TaskOnClickclosepanel()
    {
        worningpanel.SetActive(false);
    }

    void TaskOnClickok()
    {
        panelbuypurchedworning.SetActive(false);
    }

    void TaskOnClicksilah1()
    {

        // my_money is read fresh from PlayerPrefs, defaulting to 5000; a balance equal to the
        // price is enough, so 300 buys this weapon and leaves 0.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 300)
        {

            // The 900 seconds are added to what remains, so buying while still rented extends the
            // time: 300 left plus 900 gives 1200, shown as 20:00.
            PlayerPrefs.SetInt("silah1time", PlayerPrefs.GetInt("silah1time", 0) + 900);
            // The cache is reloaded from the stored value so guncelle's expiry test sees the new
            // total.
            silah1time = PlayerPrefs.GetInt("silah1time", 0);

            // Both writes happen before ekraniac, so the guncelle it calls shows the reduced
            // balance.
            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 300);
            // Weapon 1 uses 0 because guncelle's branch for it tests 0, while 1 falls through to
            // its else.
            hangisilah = 0;
            // Only the sprite switches to the selected look; the button's price text stays as it
            // was.
            btnsilah1.image.sprite = imgselect;

            // Name and price go only into the confirmation message; the charge itself was made
            // above.
            ekraniac("UMP40","300");
        }
        else
        {
            // Nothing is saved on this path, so money and time stay unchanged.
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah2()
    {

        // Same steps as weapon 1 with price 500; from the default balance this leaves 4500.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 500)
        {


            PlayerPrefs.SetInt("silah2time", PlayerPrefs.GetInt("silah2time", 0) + 900);
            silah2time = PlayerPrefs.GetInt("silah2time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 500);
            // guncelle has a branch for 2, so this weapon's timer is redrawn right after the buy.
            hangisilah = 2;
            btnsilah2.image.sprite = imgselect;

            ekraniac("SHOUTGUN", "500");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }


    void TaskOnClicksilah3()
    {
        if (PlayerPrefs.GetInt("my_money", 5000) >= 750)
        {


            // Two buys in a row stack to 1800 seconds, shown as 30:00.
            PlayerPrefs.SetInt("silah3time", PlayerPrefs.GetInt("silah3time", 0) + 900);
            silah3time = PlayerPrefs.GetInt("silah3time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 750);
            hangisilah = 3;
           btnsilah3.image.sprite = imgselect;

            ekraniac("L11A3", "750");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah4()
    {
        // A balance of 799 fails here and only opens the warning panel.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 800)
        {


            PlayerPrefs.SetInt("silah4time", PlayerPrefs.GetInt("silah4time", 0) + 900);
            silah4time = PlayerPrefs.GetInt("silah4time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 800);
            hangisilah = 4;
            btnsilah4.image.sprite = imgselect;

            ekraniac("MOLOTOV", "800");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah5()
    {

        // With exactly 1000 left this buy succeeds and leaves 0, after which every weapon opens
        // the warning panel.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 1000)
        {


            PlayerPrefs.SetInt("silah5time", PlayerPrefs.GetInt("silah5time", 0) + 900);
            silah5time = PlayerPrefs.GetInt("silah5time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1000);
            hangisilah = 5;
            btnsilah5.image.sprite = imgselect;

            ekraniac("THUMPER", "1000");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

     void TaskOnClicksilah6()
    {
        if (PlayerPrefs.GetInt("my_money", 5000) >= 1250)
        {


            PlayerPrefs.SetInt("silah6time", PlayerPrefs.GetInt("silah6time", 0) + 900);
            silah6time = PlayerPrefs.GetInt("silah6time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1250);
            hangisilah = 6;
            btnsilah6.image.sprite = imgselect;

            ekraniac("HMG", "1250");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah7()
    {

        // Every handler repeats these steps with its own key, price, selector and name; changing
        // the rental length means changing the 900 in all eleven and the 15min texts.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 1400)
        {


            PlayerPrefs.SetInt("silah7time", PlayerPrefs.GetInt("silah7time", 0) + 900);
            silah7time = PlayerPrefs.GetInt("silah7time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1400);
            hangisilah = 7;
            btnsilah7.image.sprite = imgselect;

            ekraniac("RIOT SHOUTGUN", "1400");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah8()
    {

        if (PlayerPrefs.GetInt("my_money", 5000) >= 1550)
        {


            PlayerPrefs.SetInt("silah8time", PlayerPrefs.GetInt("silah8time", 0) + 900);
            silah8time = PlayerPrefs.GetInt("silah8time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1550);
            hangisilah = 8;
            btnsilah8.image.sprite = imgselect;

            ekraniac("PULSER", "1550");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah9()
    {

        if (PlayerPrefs.GetInt("my_money", 5000) >= 1750)
        {


            PlayerPrefs.SetInt("silah9time", PlayerPrefs.GetInt("silah9time", 0) + 900);
            silah9time = PlayerPrefs.GetInt("silah9time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1750);
            hangisilah = 9;
            btnsilah9.image.sprite = imgselect;

            ekraniac("CARBINE", "1750");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah10()
    {

        if (PlayerPrefs.GetInt("my_money", 5000) >= 1950)
        {


            PlayerPrefs.SetInt("silah10time", PlayerPrefs.GetInt("silah10time", 0) + 900);
            silah10time = PlayerPrefs.GetInt("silah10time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 1950);
            hangisilah = 10;
            btnsilah10.image.sprite = imgselect;

            ekraniac("MINIGUN", "1950");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    void TaskOnClicksilah11()
    {

        // 2000 is the highest price; from the default 5000, two such buys leave 1000 and a third
        // fails.
        if (PlayerPrefs.GetInt("my_money", 5000) >= 2000)
        {


            PlayerPrefs.SetInt("silah11time", PlayerPrefs.GetInt("silah11time", 0) + 900);
            silah11time = PlayerPrefs.GetInt("silah11time", 0);


            PlayerPrefs.SetInt("my_money", PlayerPrefs.GetInt("my_money", 5000) - 2000);
            hangisilah = 11;
            btnsilah11.image.sprite = imgselect;

            ekraniac("RPG", "2000");

        }
        else
        {
            worningpanel.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the confirmation panel with a message such as "RPG Was Purchased for 2000$ [15
    /// Minute]", then calls guncelle, which uses the hangisilah set by the caller, so callers must
    /// set it and save money first.
    /// </summary>
    void ekraniac(string txtname, string txtfiyat)
    {
        panelbuypurchedworning.SetActive(true);
        txtpurshedoaneltext.text = txtname + " Was Purchased for " + txtfiyat+ "$ [15 Minute]";

        guncelle();
    }

    /// <summary>
    /// Redraws both money labels from PlayerPrefs and the countdown of the one weapon named by
    /// hangisilah; the other timers keep what Start drew.
    /// </summary>
    void guncelle()
    {
        txtmymoney.text = PlayerPrefs.GetInt("my_money", 5000).ToString() + "$";
        txtmain_mymoney.text = PlayerPrefs.GetInt("my_money", 5000).ToString() + "$";

        if (hangisilah == 0)
        {
            // The stored int is divided by 60 in integer arithmetic before Mathf.Floor, which
            // gives the same minutes as the float form in Start: 1200 becomes 20.
            txttime1.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah1time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah1time", 0) % 60).ToString("00");
            // This tests the cached field, not the stored key; when it is 0 or less, the key is
            // forced to 0 and the button returns to the buy sprite and price.
            if (silah1time <= 0)
            {
                // Writing 0 also replaces a negative stored value, so the next Start shows 00:00.
                PlayerPrefs.SetInt("silah1time", 0);
                btnsilah1.image.sprite = imgbuy;
                btntxt1.text = "Pay $ 300 for 15min";
            }
        }
        else if (hangisilah == 2)
        {
            // Branches 2 to 11 repeat the weapon 1 steps with their own key, label and price text.
            txttime2.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah2time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah2time", 0) % 60).ToString("00");
            if (silah2time <= 0)
            {
                PlayerPrefs.SetInt("silah2time", 0);
                btnsilah2.image.sprite = imgbuy;
                btntxt2.text = "Pay $ 500 for 15min";
            }
        }
        else if (hangisilah == 3)
        {
            txttime3.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah3time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah3time", 0) % 60).ToString("00");
            if (silah3time <= 0)
            {
                PlayerPrefs.SetInt("silah3time", 0);
                btnsilah3.image.sprite = imgbuy;
                btntxt3.text = "Pay $ 750 for 15min";
            }
        }
        else if (hangisilah == 4)
        {
            txttime4.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah4time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah4time", 0) % 60).ToString("00");
            if (silah4time <= 0)
            {
                PlayerPrefs.SetInt("silah4time", 0);
                btnsilah4.image.sprite = imgbuy;
                btntxt4.text = "Pay $ 800 for 15min";
            }
        }
        else if (hangisilah == 5)
        {
            txttime5.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah5time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah5time", 0) % 60).ToString("00");
            if (silah5time <= 0)
            {
                PlayerPrefs.SetInt("silah5time", 0);
                btnsilah5.image.sprite = imgbuy;
                btntxt5.text = "Pay $ 1000 for 15min";
            }
        }
        else if (hangisilah == 6)
        {
            txttime6.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah6time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah6time", 0) % 60).ToString("00");
            if (silah6time <= 0)
            {
                PlayerPrefs.SetInt("silah6time", 0);
                btnsilah6.image.sprite = imgbuy;
                btntxt6.text = "Pay $ 1250 for 15min";
            }
        }
        else if (hangisilah == 7)
        {
            txttime7.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah7time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah7time", 0) % 60).ToString("00");
            if (silah7time <= 0)
            {
                PlayerPrefs.SetInt("silah7time", 0);
                btnsilah7.image.sprite = imgbuy;
                btntxt7.text = "Pay $ 1400 for 15min";
            }
        }
        else if (hangisilah == 8)
        {
            txttime8.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah8time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah8time", 0) % 60).ToString("00");
            if (silah8time <= 0)
            {
                PlayerPrefs.SetInt("silah8time", 0);
                btnsilah8.image.sprite = imgbuy;
                btntxt8.text = "Pay $ 1550 for 15min";
            }
        }
        else if (hangisilah == 9)
        {
            txttime9.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah9time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah9time", 0) % 60).ToString("00");
            if (silah9time <= 0)
            {
                PlayerPrefs.SetInt("silah9time", 0);
                btnsilah9.image.sprite = imgbuy;
                btntxt9.text = "Pay $ 1750 for 15min";
            }
        }
        else if (hangisilah == 10)
        {
            txttime10.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah10time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah10time", 0) % 60).ToString("00");
            if (silah10time <= 0)
            {
                PlayerPrefs.SetInt("silah10time", 0);
                btnsilah10.image.sprite = imgbuy;
                btntxt10.text = "Pay $ 1950 for 15min";
            }
        }
        else if (hangisilah == 11)
        {
            txttime11.text = "REMAINING " + Mathf.Floor(PlayerPrefs.GetInt("silah11time", 0) / 60).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetInt("silah11time", 0) % 60).ToString("00");
            if (silah11time <= 0)
            {
                PlayerPrefs.SetInt("silah11time", 0);
                btnsilah11.image.sprite = imgbuy;
                btntxt11.text = "Pay $ 2000 for 15min";
            }
        }
        else
        {
            // Any other value, including the start value 1, redraws no timer and sets the selector
            // back to 1.
            hangisilah = 1;
        }
    }

}
