/*
 * Runs the trail and skin shop, spending PlayerData.Cash. Each Buy method acts in one of two ways:
 * if the item is unowned and there is enough cash, it marks the item owned and charges the price;
 * if the item is already owned, it equips it. Every frame, Update activates the equipped trail
 * object and refreshes the money and button labels from the ownership flags, CurrentTrail and
 * CurrentSkin. The flags and both indices are saved and restored through SaveData.
 */
using UnityEngine;
using TMPro;
public class Shop : MonoBehaviour
{
    public PlayerData P;

    public GameOver G;

    //Menu
    public GameObject ShopMenu;

    public GameObject TrailMenu;

    public GameObject SkinMenu;

    //Trail
    public int CurrentTrail = -1;
    /// <summary>
    /// Indexed by CurrentTrail: 0 wind, 1 toxic, 2 ice, 3 fire, 4 shadow, 5 rainbow, in the same
    /// order as TrailPrice and TrailText. A value of -1 means no trail.
    /// </summary>
    public GameObject[] AllTrails;

    //Texts
    public TextMeshProUGUI MoneyText;

    /// <summary>
    /// ShopText writes indices 0 to 5, so this needs at least six labels in trail order.
    /// </summary>
    public TextMeshProUGUI[] TrailText;

    /// <summary>
    /// Index 0 is red through 4 for yellow, matching the CurrentSkin values the skin Buy methods
    /// set. ShopText writes all five.
    /// </summary>
    public TextMeshProUGUI[] SkinText;

    //Skins
    public int CurrentSkin = -1;
    /// <summary>
    /// Ownership flags. CurrentSkin starts at -1, which Playerm.CheckForSkin skips.
    /// </summary>
    public bool RedSkin, GreenSkin, BlueSkin, PurpleSkin, YellowSkin;

    //Prices
    public float[] TrailPrice = { 50, 200, 500 , 1000, 2500, 5000 };

    /// <summary>
    /// One price shared by every skin, compared with and subtracted from the double Cash.
    /// </summary>
    public float SkinPrice = 50;

    //Trails
    public bool WindTrail, ToxicTrail, IceTrail, FireTrail, ShadowTrail, RainbowTrail;



    //Example Price-Sprite=0, Gold Coin-Sprites=1
    public void ShopText() //Trail Text
    {
        // Each row below has three states: unowned shows the coin sprite and price, owned and
        // equipped shows Equiped, and owned otherwise shows Equip Trail or Equip Skin. Example:
        // owning Wind and Toxic with CurrentTrail 1 labels row 0 Equip Trail and row 1 Equiped.
        MoneyText.text = "<sprite=0>" + P.Cash;

        if (!WindTrail)
        {
            TrailText[0].text = "<sprite=0>" + TrailPrice[0].ToString();
        }
        else if (CurrentTrail == 0)
        {
            TrailText[0].text = "Equiped";
        }
        else
        {
            TrailText[0].text = "Equip Trail";
        }


        if (!ToxicTrail)
        {
            TrailText[1].text = "<sprite=0>" + TrailPrice[1].ToString();
        }
        else if (CurrentTrail == 1)
        {
            TrailText[1].text = "Equiped";
        }
        else
        {
            TrailText[1].text = "Equip Trail";
        }


        if (!IceTrail)
        {
            TrailText[2].text = "<sprite=0>" + TrailPrice[2].ToString();
        }
        else if (CurrentTrail == 2)
        {
            TrailText[2].text = "Equiped";
        }
        else
        {
            TrailText[2].text = "Equip Trail";
        }


        if (!FireTrail)
        {
            TrailText[3].text = "<sprite=0>" + TrailPrice[3].ToString();
        }
        else if (CurrentTrail == 3)
        {
            TrailText[3].text = "Equiped";
        }
        else
        {
            TrailText[3].text = "Equip Trail";
        }


        if (!ShadowTrail)
        {
            TrailText[4].text = "<sprite=0>" + TrailPrice[4].ToString();
        }
        else if (CurrentTrail == 4)
        {
            TrailText[4].text = "Equiped";
        }
        else
        {
            TrailText[4].text = "Equip Trail";
        }

        if (!RainbowTrail)
        {
            TrailText[5].text = "<sprite=0>" + TrailPrice[5].ToString();
        }
        else if (CurrentTrail == 5)
        {
            TrailText[5].text = "Equiped";
        }
        else
        {
            TrailText[5].text = "Equip Trail";
        }

        ///Skins

        if (!RedSkin)
        {
            SkinText[0].text = "<sprite=0>" + SkinPrice;
        }
        else if (CurrentSkin == 0)
        {
            SkinText[0].text = "Equiped";
        }
        else
        {
            SkinText[0].text = "Equip Skin";
        }

        if (!GreenSkin)
        {
            SkinText[1].text = "<sprite=0>" + SkinPrice;
        }
        else if (CurrentSkin == 1)
        {
            SkinText[1].text = "Equiped";
        }
        else
        {
            SkinText[1].text = "Equip Skin";
        }

        if (!BlueSkin)
        {
            SkinText[2].text = "<sprite=0>" + SkinPrice;
        }
        else if (CurrentSkin == 2)
        {
            SkinText[2].text = "Equiped";
        }
        else
        {
            SkinText[2].text = "Equip Skin";
        }

        if (!PurpleSkin)
        {
            SkinText[3].text = "<sprite=0>" + SkinPrice;
        }
        else if (CurrentSkin == 3)
        {
            SkinText[3].text = "Equiped";
        }
        else
        {
            SkinText[3].text = "Equip Skin";
        }


        if (!YellowSkin)
        {
            SkinText[4].text = "<sprite=0>" + SkinPrice;
        }
        else if (CurrentSkin == 4)
        {
            SkinText[4].text = "Equiped";
        }
        else
        {
            SkinText[4].text = "Equip Skin";
        }



    }


    //Menu
    public void SkinButton()
    {
        TrailMenu.SetActive(false);
        // Switches tabs by showing one panel and hiding the other; ShopMenu itself stays open.
        SkinMenu.SetActive(true);
    }


    public void TrailButton() 
    {
        TrailMenu.SetActive(true);
        SkinMenu.SetActive(false);
    }

    public void BackButton()
    {
        // Closes the shop and reopens the game-over menu, reversing what GameOver.ShopMenu did.
        ShopMenu.SetActive(false);
        G.OpenGameOverMenu.SetActive(true);
    }
    



    //Players Trail Equipment

    void CheckForTrail()
    {
        // This only turns the equipped trail on each frame. The previous trail is turned off when
        // a Buy method calls DisableTrail before changing CurrentTrail.
        if (CurrentTrail >= 0) //Equip Trail
        {
            AllTrails[CurrentTrail].SetActive(true); //Get particles
        }
    }

    void DisableTrail() //Remove Trail if Player has old trail
    {
        // Turns off every trail, including the equipped one. CheckForTrail turns that one back on
        // next frame unless CurrentTrail is -1.
        for (int i = 0; i < AllTrails.Length; i++)
        {
            AllTrails[i].SetActive(false);
        }

    }
    public void Default()
    {
        DisableTrail();
        CurrentTrail = -1; //Trail & Skin currently displayed
        // A value of 5 is outside the 0 to 4 the skin buttons use, so no skin row shows Equiped,
        // and Playerm.CheckForSkin selects AllSkins[5].
        CurrentSkin = 5;

    }
    public void BuyRedSkin()
    {
        // Buying needs enough cash and the skin unowned, and it charges without equipping.
        // Example: Cash 120 becomes 70 and RedSkin turns true, while CurrentSkin stays the same.
        if (P.Cash >= SkinPrice && RedSkin == false)
        {
            RedSkin = true;

            P.Cash -= SkinPrice;

        }
        else if (RedSkin == true)
        {
            // If the skin is unowned and there is too little cash, neither branch runs and nothing
            // changes.
            CurrentSkin = 0;

        }
    }

    /// <summary>
    /// Same pattern as BuyRedSkin with index 1; the skins that follow use 2, 3 and 4.
    /// </summary>
    public void BuyGreenSkin()
    {
        if (P.Cash >= SkinPrice && GreenSkin == false)
        {
            GreenSkin = true;

            P.Cash -= SkinPrice;

        }
        else if (GreenSkin == true)
        {
            CurrentSkin = 1;

        }
    }

    public void BuyBlueSkin()
    {
        if (P.Cash >= SkinPrice && BlueSkin == false)
        {
            BlueSkin = true;

            P.Cash -= SkinPrice;

        }
        else if (BlueSkin == true)
        {
            CurrentSkin = 2;

        }
    }
    public void BuyPurpleSkin()
    {
        if (P.Cash >= SkinPrice && PurpleSkin == false)
        {
            PurpleSkin = true;

            P.Cash -= SkinPrice;

        }
        else if (PurpleSkin == true)
        {
            CurrentSkin = 3;

        }
    }
    public void BuyYellowSkin()
    {
        if (P.Cash >= SkinPrice && YellowSkin == false)
        {
            YellowSkin = true;

            P.Cash -= SkinPrice;

        }
        else if (YellowSkin == true)
        {
            CurrentSkin = 4;

        }
    }

    public void BuyWindTrail() //When Players buys the trail
    {
        // Trails follow the skin pattern with a price per trail. Example: Cash 120 cannot buy
        // Toxic at 200, but it buys Wind at 50, leaving 70.
        if (P.Cash >= TrailPrice[0] && WindTrail== false)
        {
            WindTrail = true;

            P.Cash -= TrailPrice[0]; //It is charged

        }
        else if (WindTrail==true)
        {
            // Turning all trails off first leaves only the new one active once CheckForTrail runs.
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 0;
        }
    }
    public void BuyToxicTrail() //When Players buys the trail
    {
        if (P.Cash >= TrailPrice[1] && ToxicTrail == false)
        {
            ToxicTrail = true;

            P.Cash -= TrailPrice[1]; //It is charged

        }
        else if (ToxicTrail == true)
        {
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 1;
        }
    }
    public void BuyIceTrail() //When Players buys the trail
    {
        if (P.Cash >= TrailPrice[2] && IceTrail == false)
        {
            IceTrail = true;

            P.Cash -= TrailPrice[2]; //It is charged

        }
        else if (IceTrail == true)
        {
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 2;
        }
    }
    public void BuyFireTrail() //When Players buys the trail
    {
        if (P.Cash >= TrailPrice[3] && FireTrail == false)
        {
            FireTrail = true;

            P.Cash -= TrailPrice[3]; //It is charged

        }
        else if (FireTrail == true)
        {
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 3;
        }
    }
    public void BuyShadowTrail() //When Players buys the trail
    {
        if (P.Cash >= TrailPrice[4] && ShadowTrail == false)
        {
            ShadowTrail = true;

            P.Cash -= TrailPrice[4]; //It is charged

        }
        else if (ShadowTrail == true)
        {
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 4;
        }
    }
    public void BuyRainbowTrail() //When Players buys the trail
    {
        if (P.Cash >= TrailPrice[5] && RainbowTrail == false)
        {
            RainbowTrail = true;

            P.Cash -= TrailPrice[5]; //It is charged

        }
        else if (RainbowTrail == true)
        {
            DisableTrail(); //Player has trail removes any current trail both
            CurrentTrail = 5;
        }
    }



    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, a trail set only through CurrentTrail, such as one
        // restored from a save, appears without any Buy call.
        CheckForTrail();

        ShopText();
    }
}
