/*
 * Two OEMSoft types that each return fixed branding strings: a software name, a studio name, a
 * sales link, an official site link and a service mail address. Which one is instantiated decides
 * the branding shown; neither holds state or logic beyond constant getters.
 */
using System;
namespace BookInfoCollection.Action
{
    public class RenveRixOEM : OEMSoft
    {
        public string SoftName
        {
            get
            {
                return "飞鸿图书采集软件";
            }
        }
        public string SoftSellUrl
        {
            get
            {
                return "http://shop.vendor-one.example/";
            }
        }
        public string OfficialName
        {
            get
            {
                return "飞鸿软件工作室";
            }
        }
        public string OfficialUrl
        {
            get
            {
                return "http://www.vendor-one.example";
            }
        }
        public string ServiceEmail
        {
            get
            {
                return "service@vendor-one.example";
            }
        }
    }
    /// <summary>
    /// Unlike the first type, this one returns the same address for SoftSellUrl and OfficialUrl.
    /// </summary>
    public class QuanoLorOEM : OEMSoft
    {
        public string SoftName
        {
            get
            {
                return "青木图书采集软件";
            }
        }
        public string SoftSellUrl
        {
            get
            {
                return "http://www.reseller.example";
            }
        }
        public string OfficialName
        {
            get
            {
                return "青木工作室";
            }
        }
        public string OfficialUrl
        {
            get
            {
                return "http://www.reseller.example";
            }
        }
        public string ServiceEmail
        {
            get
            {
                return "support@reseller.example";
            }
        }
    }
}
