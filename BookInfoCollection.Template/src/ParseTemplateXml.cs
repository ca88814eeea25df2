/*
 * Turns a template XML stream into an O_CollectionTemplate. Each Collection/ItemList/Item element
 * becomes an O_Item, and its attributes are copied onto matching properties through SetValue and
 * GetValue. Then the CodePage element, the Rule attribute of GroupRangeTemplate and the
 * PageRecordCount element are read. XmlDocument.Load reads the stream from its current position,
 * so calling GetCollectionTemplateInfo again needs the stream rewound first.
 */
using System;
using System.Xml;
using System.IO;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// 解析XML文件
    /// </summary>
    public class ParseTemplateXml
    {
        /// <summary>
        /// 模板文件
        /// </summary>
        Stream m_TemplateFileSr;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="templateFileSr">模板文件流</param>
        public ParseTemplateXml(Stream templateFileSr)
        {
            m_TemplateFileSr = templateFileSr;
        }

        /// <summary>
        /// 得到采集的所有模块信息
        /// </summary>
        /// <returns></returns>
        public O_CollectionTemplate GetCollectionTemplateInfo()
        {
            O_CollectionTemplate collectionTemplate = new O_CollectionTemplate();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(m_TemplateFileSr);
            //添加项
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("Collection/ItemList/Item");
            // Items are added in document order. An empty ItemList gives an empty NowItemAL and
            // does not cause an error.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                O_Item nowItem = new O_Item();
                for (int j = 0; j < xmlNodeList[i].Attributes.Count; j++)
                {
                    // Each attribute sets one property, so attribute order does not matter.
                    // Properties with no attribute keep O_Item's defaults.
                    SetValue(nowItem, xmlNodeList[i].Attributes[j]);
                }
                collectionTemplate.NowItemAL.Add(nowItem);
            }
            //编码页
            collectionTemplate.CodePage = Convert.ToInt32(xmlDoc.SelectNodes("Collection/CodePage")[0].InnerText);
            //分组规则
            collectionTemplate.GroupRangeTemplate = xmlDoc.SelectNodes("Collection/GroupRangeTemplate")[0].Attributes["Rule"].Value;
            //每页记录数
            collectionTemplate.PageRecordCount = Convert.ToInt32(xmlDoc.SelectNodes("Collection/PageRecordCount")[0].InnerText);
            // Getting this far means all three elements were found. A missing element makes [0]
            // return null and throws before this point, and non-numeric CodePage or
            // PageRecordCount text makes Convert.ToInt32 throw.
            return collectionTemplate;
        }
        /// <summary>
        /// Looks up the O_Item property whose name matches the attribute name, case included, and
        /// assigns the converted value. An attribute with no matching property makes GetProperty
        /// return null, so the following member access throws. For example, IsUrl="true" finds a
        /// Boolean property and sets it to true.
        /// </summary>
        private void SetValue(O_Item nowItem, XmlAttribute nowAttribute)
        {
            //属性名
            string nowPropertyName = nowAttribute.Name;
            //属性值
            string nowPropertyValue = nowAttribute.Value;
            //属性现在的类型。
            Type propertyType = nowItem.GetType().GetProperty(nowPropertyName).PropertyType;
            nowItem.GetType().GetProperty(nowPropertyName).SetValue(nowItem, GetValue(propertyType, nowPropertyValue), null);
        }
        private Object GetValue(Type propertyType, string propertyValue)
        {
            //bool类型转换
            if (propertyType == typeof(Boolean))
            {
                // The comparison is exact and case-sensitive, so "True", "TRUE" or "1" all give
                // false.
                if (propertyValue == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //int类型转换
            else if (propertyType == typeof(int))
            {
                return Convert.ToInt32(propertyValue);
            }
            //double类型转换
            else if (propertyType == typeof(double))
            {
                return Convert.ToDouble(propertyValue);
            }
            //string类型转换
            else if (propertyType == typeof(string))
            {
                return propertyValue;
            }
            // Any property type not listed above gets null as its value.
            return null;
        }

    }
}
