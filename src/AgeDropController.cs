/*
 * Drives a three-dropdown birthday picker. Init fills the year, month and day lists and hooks
 * listeners that rebuild the day list to the right length when the month changes, or when the year
 * changes while February is shown. CheckYear stores its leap-year result in isBissextile, and the
 * February branch of UpdateDropDown reads it. Confirm turns the selected indexes back into a date,
 * stores it on the shared user info and passes it to the page that shows it.
 */
using System;
using UnityEngine.Sprites;
using UnityEngine.UI;
using UnityEngine;

public class AgeDropController : SingleFramework<AgeDropController>
{
    public Dropdown dropDown_Year;
    public Dropdown dropDown_Mouth;
    public Dropdown dropDown_Day;
    /// <summary>
    /// Holds the last result of CheckYear, which the February branch of UpdateDropDown reads.
    /// </summary>
    private bool isBissextile;

    public override void Init()
    {
        var year = System.DateTime.Now.Year;
        // Years run from 2000 to the current year, so option index 0 is 2000.
        InitDropDown(dropDown_Year, 2000, year);
        InitDropDown(dropDown_Mouth, 1, 12);
        InitDropDown(dropDown_Day, 1, 31);

        dropDown_Year.onValueChanged.AddListener((y) =>
        {
            // Month index 1 is February, the only month whose length depends on the year.
            if (dropDown_Mouth.value != 1)
                return;

            if (CheckYear(int.Parse(dropDown_Year.options[y].text)))
            {
                InitDropDown(dropDown_Day, 1, 29);
            }
            else
            {
                InitDropDown(dropDown_Day, 1, 28);
            }
        });

        dropDown_Mouth.onValueChanged.AddListener((m) =>
        {
            // Dropdown indexes start at zero, so m + 1 turns the index into the month number 1–12.
            UpdateDropDown(m + 1);
        });
    }

    /// <summary>
    /// The picker's confirm button: the chosen date becomes the child's birthday and goes to the page
    /// that opened the picker (the parents' area, else the register page's age), and the picker closes.
    /// </summary>
    public void Confirm()
    {
        // The year is parsed from the option text, while month and day add 1 to the index because
        // their lists start at 1.
        Global.userInfo.BabyYear = int.Parse(dropDown_Year.options[dropDown_Year.value].text);
        Global.userInfo.BabyMonth = dropDown_Mouth.value + 1;
        Global.userInfo.BabyDay = dropDown_Day.value + 1;
        ParentsAreaPage parents = FindObjectOfType<ParentsAreaPage>();
        if (parents != null)
            parents.UpdateBirthdayText(Global.userInfo.BabyYear, Global.userInfo.BabyMonth, Global.userInfo.BabyDay);
        else
            BasePager<LoginPager>.Instance.UpdateBirthdayText(Global.userInfo.BabyYear, Global.userInfo.BabyMonth, Global.userInfo.BabyDay);
        gameObject.SetActive(false);
    }

    private void InitDropDown(Dropdown dropTemp, int begin, int end)
    {
        dropTemp.ClearOptions();
        for (int i = begin; i <= end; i++)
        {
            var opTemp = new Dropdown.OptionData();
            opTemp.text = (i).ToString();
            dropTemp.options.Add(opTemp);
        }

        // The caption is set directly and the selection goes back to the first entry, so
        // rebuilding the day list puts the day back to 1.
        dropTemp.captionText.text = (dropTemp.options[0].text).ToString();
        dropTemp.value = 0;
    }

    public void UpdateDropDown(int mouth)
    {
        switch (mouth)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
                InitDropDown(dropDown_Day, 1, 31);
                break;
            case 4:
            case 6:
            case 9:
            case 11:
                InitDropDown(dropDown_Day, 1, 30);
                break;
            case 2:
                // If the year text parses, CheckYear refreshes isBissextile; otherwise the
                // previous result is used.
                int selectedYear;
                if (dropDown_Year != null && dropDown_Year.value >= 0 && dropDown_Year.value < dropDown_Year.options.Count
                    && int.TryParse(dropDown_Year.options[dropDown_Year.value].text, out selectedYear))
                {
                    CheckYear(selectedYear);
                }
                //闰年
                if (isBissextile)
                {
                    InitDropDown(dropDown_Day, 1, 29);
                }
                else
                {
                    InitDropDown(dropDown_Day, 1, 28);
                }
                break;
            default:
                break;
        }
    }

    public bool CheckYear(int year)
    {
        // This is the Gregorian rule. 2024 is a leap year, 1900 is not because it divides by 100
        // but not by 400, and 2000 is because it divides by 400.
        if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
        {
            isBissextile = true;
        }
        else
        {
            isBissextile = false;
        }
        return isBissextile;
    }
}
