/*
 * Crawls a numbered range of listing pages built from a URL template, cuts each page into record
 * fragments with the template's group-range pattern, and extracts every configured item from each
 * fragment by regular expression, fetching sub-pages when an item's data source points at a URL.
 * Collection drives the page loop and the record loop. GetMatchContext chooses the text an item is
 * matched against, GetCollectionItem applies the item's rule, prefix and suffix, and GetUrlContext
 * fetches sub-pages and caches them in m_UrlHT. Each finished record is an ArrayList of
 * O_CollectionItem appended to DataAL, and images marked for download are saved under ImagePath.
 * The handle, maximum count and flags are read throughout Collection, so they take effect only if
 * set before it runs.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Threading;
using System.IO;
using BookInfoCollection.Template;
using BookInfoCollection.Action.Object;
using DraraRia.Common;

namespace BookInfoCollection.Action.Collection
{
	/// <summary>
	///收集数据类，从指定的网站收集数据已经处理。
	///整个模块的核心
	/// </summary>
	internal class DataCollection
	{
		
		/// <summary>
		/// Once the sub-page cache holds this many pages, GetUrlContext empties all of it before
		/// adding the next page, so at most 60 pages are held.
		/// </summary>
		private const int MaxSaveUrlCount = 60;

		/// <summary>
		/// Each element added is itself an ArrayList of O_CollectionItem holding one record's
		/// items.
		/// </summary>
		private ArrayList m_DataAL;    //用来保存收集到的数据。
		private O_CollectionTemplate m_NowCollectionTemplate;  //用来保存生成的进程序，为实例化时准备
		private ICollectionHandle m_NowCollectionHandle;   //用来实现进度条，无关紧要的模块内容。
		private bool m_IfNeglectFail;  //用来控制一个无关紧要的小参数。只有在[IsNeglectFail = false] 的时候出错才会停止采集。
		private Hashtable m_UrlHT;     //用来保存抓下来的HTML页面，使得以后可以进行匹配。
		private int m_MaxCollectionCount;  //控制器最多可采集多少条信息。
		/// <summary>
		/// -1 means no page has been processed yet, which skips the page-size comparison for the
		/// first page.
		/// </summary>
		private int m_LastCollectionCount = -1;             //用来进行跳出循环，因为页面是一样的。
		private bool m_RequireStop;        //这个属性暂时作废。
		private bool m_RequireNOImage;
		/// <summary>
		/// URL of the first record on the previous page; if the next page starts with the same URL,
		/// that page is treated as a repeat and the crawl stops.
		/// </summary>
		private string m_LastPageFirstUrl = "";
		protected string m_ImagePath = Global.ImagePath;              //网址的默认图片目录。



		/// <summary>
		/// Starts with fail-neglect on, no progress handle, and an empty result list and cache; the
		/// maximum count stays 0 until SetMaxCollectionCount is called.
		/// </summary>
		public DataCollection(O_CollectionTemplate nowCollectionTemplate)
		{
			m_NowCollectionTemplate = nowCollectionTemplate;      //将在前台已经的那个组装好的类传过来。
			m_NowCollectionHandle = null;
			m_DataAL = new ArrayList();
			m_UrlHT = new Hashtable();
			m_IfNeglectFail = true;
			m_RequireStop = false;

		}
      
		/// <summary>
		/// Optional; with no handle attached, Collection reports no progress, no failures and no
		/// completion.
		/// </summary>
		public void AddCollectionHandle(ICollectionHandle nowCollectionHandle)
		{
			m_NowCollectionHandle = nowCollectionHandle;
		}
		
		/// <summary>
		/// When false, an exception while extracting a record stops the whole crawl after that
		/// record; when true it is only logged.
		/// </summary>
		public bool IfNeglectFail
		{
			get
			{
				return m_IfNeglectFail;
			}
			set
			{
				m_IfNeglectFail = value;
			}
		}

		/// <summary>
		/// The list is created only in the constructor, so records from repeated Collection calls
		/// accumulate in the same list.
		/// </summary>
		public ArrayList DataAL
		{
			get
			{
				return m_DataAL;
			}
		}

		//过时方法  用不着的啦  呵呵
		public void RequireStop()
		{
			// Checked at the start of each record; once set, both the record loop and the page
			// loop exit.
			m_RequireStop = true;
		}

		/// <summary>
		/// 是否不采集无图数据。  如果要采集无图数据  则把它设置为 true.
		/// </summary>
		public bool RequireNOImage
		{
			get
			{
				return m_RequireNOImage;
			}
			set
			{
				m_RequireNOImage = value;
			}
		}

		/// <summary>
		/// 收集器将最多收集多少条信息。
		/// </summary>
		/// <param name="maxCollectionCount"></param>
		public void SetMaxCollectionCount(int maxCollectionCount)
		{
			// Compared against the running serial number before each item; once that number
			// reaches the limit, extraction stops and the crawl ends.
			m_MaxCollectionCount = maxCollectionCount;
		}

		public string ImagePath
		{

			set
			{
				m_ImagePath = value;
			}

			get
			{
				return m_ImagePath;
			}
		}

		/// <summary>
		/// 采集的时候调用的过程。过程结束就采集完了。
		/// </summary>
		public void Collection()
		{
			// tmpProgressCount counts fetch failures for the current page and is reset after each
			// page; tmpSerialNO is the running record number used for progress and for the count
			// limit.
			int tmpProgressCount, tmpSerialNO;
			// Decides whether the pause before fetching from one particular host is read from
			// configuration instead of the fixed 1500 ms.
			bool requireConnectWithTimeSpace = UserRegiter.IsDangDangLimitUser();
			bool requireExit = false;
			string imageFileName = "";
			tmpProgressCount = 0;
			tmpSerialNO = 0;
			//  设置静态方法中的目录区域。
			O_CollectionItem.CategoryText = m_NowCollectionTemplate.CategoryText;

			//分页抓取
			for (int i = m_NowCollectionTemplate.UrlTemplate.BeginNum; i <= m_NowCollectionTemplate.UrlTemplate.EndNum; i++)
			{  //用户指定了爬取分页的开始和结束页。
				string pageContext = "";
				string nowUrl;
				ArrayList handleResult = null;
				//将Url模板中的PageNum替换掉ToString(i)
				string reWritePattern = "PageNum";
				// Example: a template ending in list_PageNum.html with i = 3 becomes list_3.html,
				// which the page-number branch below turns into list_P3.html.
				nowUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(reWritePattern, i.ToString()); //Replace reWritePattern with page num

				//处理当当第一页的问题
				if (i == 1)
				{
					// Example: list_1.html becomes list.html.
					nowUrl = nowUrl.Replace("._1", "").Replace("_1", ""); //第一页的URL和别的不一样  ._1是当当  _1是亚马逊
				} 
				else
				{
					// Example: list_3.html becomes list_P3.html.
					nowUrl = nowUrl.Replace("_" + i.ToString(), "_P" + i.ToString()); //To DangDang  is _P"i"  _To Amazon is _"i"
				} //如果实在不够用了，那么就对网址采集的地址进行一下修改把

				Util.WriteLog("DataCollection","Collection",nowUrl);

				Util.WriteLog("","","采集数量:" + tmpSerialNO);
				//抓页面
				while (true)
				{//出错时等待后重新抓取，最多重试15次
					// Each failure is logged, then waits 60 seconds and tries again; after the
					// 16th failure the loop gives up with pageContext still empty.
					try
					{
						if (nowUrl.IndexOf("dangdang.com") != -1) 
						{//如果是当当的话  每次抓取中间需要间隔1.5秒一次
							if(!requireConnectWithTimeSpace)
								Thread.CurrentThread.Join(1500);
							else
								try
								{
									// A missing or non-numeric setting throws, and the empty catch
									// then skips the pause entirely.
									Thread.CurrentThread.Join(int.Parse(ConfigurationSettings.AppSettings["DangDangConnectionTimeSpace"]));
								}
								catch{}
						}

						pageContext = HtmlPage.GetPageContextByGet(nowUrl,m_NowCollectionTemplate.CodePage);

					}
					catch (Exception e)
					{
						Util.WriteLog("DataCollection","Collection",e.ToString());
						tmpProgressCount ++;
						//如果出现异常(异常原因是改页已经没有数据) 那么就等待一段时间继续抓取 
						if (tmpProgressCount <= 15)
						{
							Thread.CurrentThread.Join(60000);
						}
						else
							break;
						continue;
					}
					break;
				}

				// Reset so that each page gets its own 15 retries.
				tmpProgressCount = 0;

				// Splits the page into one string per record using the template's group-range
				// pattern.
				handleResult  = ParseContext.GetHandleResult(pageContext,m_NowCollectionTemplate.GroupRangeTemplate);// Get  handle result list

				if(handleResult.Count == 0)
				{//如果当前页里面找不到任何信息，那么就猜测是最后一页了  或者是正则模板出问题了
					break;
				}
				else
				{
					// From the second page on, the crawl ends when the previous page's record
					// count differs from the expected page size, unless this page is itself full.
					// Example with an expected size of 20: previous 20 continues; previous 12 and
					// current 20 continues; previous 12 and current 12 stops.
					if(m_LastCollectionCount != -1)
					{//对上一次抓取的量和这一次抓取的量进行校验 不一样 那么就证明没有内容了。
						int count;
						// One particular search URL always uses a page size of 10 instead of the
						// template's PageRecordCount.
						if(nowUrl.IndexOf("http://www.joyo.com/search/search.asp") != -1)
						{
							count = 10;
						}
						else
						{
							count = m_NowCollectionTemplate.PageRecordCount;
						}
						// For this search URL only the previous page's count decides: anything
						// other than a full page stops the crawl.
						if(nowUrl.IndexOf("http://www.amazon.cn/mn/searchApp") != -1 )
						{
							if(m_LastCollectionCount != count)
								break;
						}
						else
						{
							if(m_LastCollectionCount != count && handleResult.Count != count )
							{
								Util.WriteLog("","","跳出了" + m_LastCollectionCount + "  "  + count);
								break;
							}
						}
					}
					
					// Stored after the check, so the comparison always looks at the page before
					// this one.
					m_LastCollectionCount = handleResult.Count;
				}
				
				//遍历结果和模板，依次抓取所有子项，并存入al
				for (int j = 0; j < handleResult.Count; j++)
				{ //对每一条数据进行存储。
					// Cleared by any branch that rejects this record; the finally block stores the
					// record only while this is still true and at least one item was extracted.
					bool requireAdd = true;
					if (m_RequireStop) //这个内容过时了  可以忽略
					{
						requireExit = true;
						break;
					}
					// Items extracted so far for this record; later items read earlier ones
					// through it, since GetMatchContext looks up a data source by item name and
					// image download handling edits the last stored item.
					ArrayList tmpDataAL = new ArrayList();

					string nowHandleResult = handleResult[j].ToString(); //According nowHandleResult to handle

					if (m_NowCollectionHandle != null)
					{//这个是进度条挂勾的。出入两个参数  当前、总数	
						// The serial number is passed to ShowProgress and then incremented; the
						// maximum-count check below compares against this same number.
						m_NowCollectionHandle.ShowProgress(tmpSerialNO++,m_NowCollectionTemplate.SumCount);
					}

					//以上的工作都和内容无关  只和运行的对象集合有关


					try
					{//下面才是真正和匹配内容相关的参数
						// Items run in template order, so an item whose DataSource names another
						// item must come after that item.
						for (int k = 0; k < m_NowCollectionTemplate.NowItemAL.Count; k++) 
						{//每条信息，对模板的XML中Item一项一项进行操作
							// Once the serial number reaches the maximum, no further items are
							// extracted and the whole crawl ends.
							if (m_MaxCollectionCount  > tmpSerialNO )
							{
								//创建OBject
								O_CollectionItem  nowItem;
								O_Item nowOItem = (O_Item)m_NowCollectionTemplate.NowItemAL[k];
								nowItem=GetMatchContext(nowOItem, nowHandleResult, tmpDataAL);

								//处理第一个信息，去掉overlap

								if(nowOItem.Name.ToUpper() == "URL")
								{
									Util.WriteLog("","",nowItem.Value.ToString());
									// If this page's first record has the same URL as the previous
									// page's first record, the serial number is rolled back and
									// the crawl ends.
									if(m_LastPageFirstUrl != "" && j == 0 &&  m_LastPageFirstUrl == nowItem.Value.ToString() )
									{
										tmpSerialNO--;
										requireExit = true;
										break;
									}
									if(j == 0)
									{
										m_LastPageFirstUrl = nowItem.Value.ToString();
									}
								}

									

								// For the code item, the non-digit runs found in the trimmed value
								// are removed, e.g. 978-7-111 becomes 9787111. The result is kept
								// in imageFileName for naming images when ImageNameType is 1.
								if(nowOItem.Name.ToLower() == "code")
								{
									try
									{
										nowItem.Value= nowItem.Value.ToString().Trim();
										nowItem.RealValue = nowItem.RealValue.ToString().Trim();
										ArrayList tmpAL = ParseContext.GetHandleGroupResult(nowItem.Value.ToString(),"(?<1>[^\\d]+)");
										for(int Index = 0; Index < tmpAL.Count ;Index++)
										{
											GroupCollection tmpGrc = (GroupCollection)tmpAL[Index];
											nowItem.Value = nowItem.Value.ToString().ToLower().Replace(tmpGrc["1"].ToString(),"");
											nowItem.RealValue = nowItem.RealValue.ToString().ToLower().Replace(tmpGrc["1"].ToString(),"");
										}
										imageFileName = nowItem.RealValue.ToString();
									}
									catch(Exception e)
									{
										Util.WriteLog("DataCollection","Collection",e.ToString());
									}
								}
								if (nowOItem.Name.ToLower() == "booklocalimgname")
								{
									// An empty value, any value matching the pattern .gif (the dot
									// matches any character), or one of a fixed list of file names
									// counts as having no image.
									if(nowItem.Value.ToString( ).Trim() == "" || 
										nowItem.Value.ToString().Trim() == "noimg_sml.jpg" || 
										nowItem.Value.ToString().Trim() == "md84_sml.gif" || 
										Regex.IsMatch(nowItem.Value.ToString().Trim(),".gif") ||
										nowItem.Value.ToString().Trim() == "8798244_m.jpg" ||
										nowItem. Value.ToString().Trim() == "8734511_m.jpg" ||
										nowItem.Value.ToString().Trim() == "568676_m.jpg" ||
										nowItem.Value.ToString().Trim() == "8714083_m.jpg" ||
										nowItem.Value.ToString().Trim() == "702484_m.jpg"  ||
										nowItem.Value.ToString().Trim() == "505127_m.jpg" ||
										nowItem.Value.ToString().Trim() == "696391_m.jpg"
										)
									{
										// Without RequireNOImage the record is dropped and its
										// serial number given back; otherwise the item is renamed
										// to the placeholder image.
										if(!m_RequireNOImage)
										{
											tmpSerialNO --;
											requireAdd = false;
											break;
										}
										nowItem.Value = "NOImage.jpg";
										nowItem.RealValue = "NOImage.jpg";
									}
								}
								//匹配的值就返回了。 
								if (nowOItem.RequireDownload) 
								{
									// Download handling edits both this item and the last item
									// already stored in tmpDataAL, so it expects at least one
									// earlier item. An empty RealValue skips the download.
									try
									{
										if(nowItem.RealValue.ToString()!= "")
										{
											// Hyphens are stripped from both this file name and
											// the value of the item stored just before.
											nowItem.RealValue = nowItem.RealValue.ToString().Replace("-","");
											((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value = ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value.ToString().Replace("-","");
											string localFileName = nowItem.RealValue.ToString();
											//Maybe ImgRealValue will have more  "/".
											if (localFileName.IndexOf("/")!= -1)
											{
												// Keeps only the last path segment, e.g.
												// a/b/c123.jpg becomes c123.jpg.
												int tmpIndex = localFileName.LastIndexOf("/");
												localFileName = localFileName.Substring(tmpIndex + 1,localFileName.Length - tmpIndex -1);
											}
											// 对于不同的图片进行图片目录大小和名字的操作。
											//图片大小
											if(ConfigurationSettings.AppSettings["ImageSize"] == "1")
											{
												// With ImageSize set to 1, the image path is
												// rewritten in this item and in the previous stored
												// item, either by removing _b or by replacing m/md_
												// with b/, depending on which host marker the value
												// contains.
												if(nowItem.Value.ToString().ToLower().IndexOf("dangdang") != -1)
												{
													nowItem.Value = nowItem.Value.ToString().ToLower().Replace("_b","");
													nowItem.RealValue = nowItem.RealValue.ToString().ToLower().Replace("_b","");
													((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue 
														= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue.ToString().ToLower().Replace("_b","");
													((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value 
														= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value.ToString().ToLower().Replace("_b","");
												}
												else if(nowItem.Value.ToString().ToLower().IndexOf("amazon") != -1 || nowItem.Value.ToString().ToLower().IndexOf("joyo")!= -1)
												{
													nowItem.Value = nowItem.Value.ToString().ToLower().Replace("m/md_","b/");
													nowItem.RealValue = nowItem.RealValue.ToString().ToLower().Replace("m/md_","b/");
													((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value 
														= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value.ToString().ToLower().Replace("m/md_","b/");
													((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue
														= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue.ToString().ToLower().Replace("m/md_","b/");

												}
											
											}

											
											//图片名称
											if(ConfigurationSettings.AppSettings["ImageNameType"]  == "1")
											{
												// With ImageNameType set to 1, the previous item's
												// RealValue is replaced by the code value plus .jpg
												// in both of that item's values and in the local
												// file name. Example: c123.jpg with code 9787111
												// becomes 9787111.jpg.
												string t = ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue.ToString();
												((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value  
													= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value.ToString().ToLower().Replace(t,imageFileName + ".jpg");
												((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue  
													= ((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue.ToString().ToLower().Replace(t,imageFileName + ".jpg");
												localFileName =  localFileName.Replace(t,imageFileName + ".jpg");
											}				 
											//return a ImageRealValue
											Util.DownloadFile(nowItem.Value.ToString(),localFileName,m_ImagePath + "\\" + localFileName);
											// The size of the downloaded file decides what happens
											// next. Three exact byte lengths are handled like a
											// missing image, and a file larger than ImageHandle's
											// maximum length is compressed in place when ImageSize
											// is 0.
											int len = (int)new FileInfo(m_ImagePath + "\\" + localFileName).Length;
											if(len == 10792 || len == 1043 || len == 2029)
											{
												if(!m_RequireNOImage)
												{
													tmpSerialNO --;
													requireAdd = false;
													break;
												}
												((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue = "NOImage.jpg";
												((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value = "NOImage.jpg";

											} else if (len > ImageHandle.TaobaoMaxLength &&
												       ConfigurationSettings.AppSettings["ImageSize"] == "0") {

												new ImageHandle().CompressionImage(m_ImagePath + "\\" + localFileName);
												
											}
										}

									}
									catch(Exception e) 
									{
										// On any download or file error, with RequireNOImage set
										// the stored item becomes the placeholder; otherwise the
										// record is dropped and its serial number given back. Only
										// the first path logs the exception.
										if (m_RequireNOImage) 
										{
											((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).RealValue = "NOImage.jpg";
											((O_CollectionItem)tmpDataAL[tmpDataAL.Count - 1]).Value = "NOImage.jpg";
										}
										else
										{
											requireAdd = false;
											tmpSerialNO --;
											break;
										}
										Util.WriteLog("DataCollection","Collection",e.ToString());
									}
								}

						
	
								// Line breaks and tabs are removed and the value trimmed before
								// the item is stored.
								if (nowItem.Value != null)
								{
									nowItem.Value = nowItem.Value.ToString().Replace("\r","");
									nowItem.Value = nowItem.Value.ToString().Replace("\t","");
									nowItem.Value = nowItem.Value.ToString().Replace("\n","");
									nowItem.Value = nowItem.Value.ToString().Trim();
								}
								if (nowItem.RealValue != null)
								{
									nowItem.RealValue = nowItem.RealValue.ToString().Replace("\r","");
									nowItem.RealValue = nowItem.RealValue.ToString().Replace("\t","");
									nowItem.RealValue = nowItem.RealValue.ToString().Replace("\n","");
									nowItem.RealValue = nowItem.RealValue.ToString().Trim();
								}
								tmpDataAL.Add(nowItem);
							}
							else
							{
								requireExit = true;
								break;
							}
						} //结束循环
					} 
					catch (Exception e)
					{
						requireAdd = false; //这一条没有采集完整，不加入结果
						// The handle receives the exception text; whether the crawl continues
						// depends on IfNeglectFail.
						if (m_NowCollectionHandle != null) 
						{//如果不为空
							O_FailDescribe describe = new O_FailDescribe();
							describe.DescribeMessage = e.ToString(); //储存错误信息
							m_NowCollectionHandle.CollectionFail(describe);// 将错误问题抛出，有在Form里面处理
						}
						if (!m_IfNeglectFail) 
						{
							requireExit = true;
						}
						else
						{
							Util.WriteLog("DataCollection","Collection",e.ToString());
						}
					}
					finally 
					{
						// Runs for every record, including dropped ones and the one that ends the
						// crawl, so the pause below always happens.
						if(requireAdd && tmpDataAL.Count > 0) 
						{
							m_DataAL.Add(tmpDataAL);
						}
						

						// URLs with either of two host markers pause for an interval read from
						// configuration, or 2 seconds if the setting is not a valid number; all
						// other URLs pause 300 ms.
						if(nowUrl.IndexOf("joyo") != -1 || nowUrl.IndexOf("amazon") != -1)
						{
							try
							{
								int spaceTime = Convert.ToInt32(ConfigurationSettings.AppSettings["JoyoConnectionTimeSpace"]);
								Thread.CurrentThread.Join(spaceTime);
							}
							catch(Exception e)
							{
								Thread.CurrentThread.Join(2000);
								Util.WriteLog("","",e.ToString());
							}
						}
						else
						{
							Thread.CurrentThread.Join(300);
						}
					}

					if (requireExit)
					{
						break;
					}

				} //第二个for循环结束

				// Carries a stop signal from the record loop out of the page loop.
				if (requireExit)
				{
					break;
				}

			}//第一个循环结束
			
			// The final progress call reports the number of stored records rather than the serial
			// number.
			if (m_NowCollectionHandle != null)
			{
				m_NowCollectionHandle.ShowProgress(m_DataAL.Count,m_NowCollectionTemplate.SumCount);
			
				m_NowCollectionHandle.CollectionFinish();
			}
			
		}


		//依据NowItem这个对象来匹配数据。
		//Return:O_CollectionItem对象，储存匹配的数据，DataProcess里面将O_CollectionItem转化为二维数组，方便在和数据接口的数据对接。

		// nowItem     模板里面的一个对象，存储着这个对象的N多个属性
		// parseContext 目前已经需要匹配的模板。
		// nowCollectionItemAL  用来进行诸如概要信息（此类对象放在NowItemAL中）和URL关联的。

		private O_CollectionItem  GetMatchContext(O_Item nowItem, string parseContext, ArrayList nowCollectionItemAL)// nowItem is item in .xml
		{
			// An item with an empty Rule yields an empty O_CollectionItem with no Name. Otherwise
			// the text to match is chosen as follows: with an empty DataSource, the record
			// fragment, optionally narrowed by GroupRange; with IsUrl set, the page fetched from
			// the DataSource URL; otherwise, the page at the value of the earlier item named by
			// DataSource. With IsExpress set, or with no earlier item of that name, the text stays
			// empty.
			O_CollectionItem tmpCollectionItem = null;
			string itemContext = "";
			tmpCollectionItem = new O_CollectionItem();
			if (nowItem.Rule != "") 
			{
				//没有数据来源 那么就是（最初的模式）的训示  判断是不是一次取出所有的数据
				if (nowItem.DataSource == "") 
				{
					itemContext = GetAccurateContext(nowItem.GroupRange,parseContext);//This parseContext is  handleResult[j].ToString() which is the context between ItemDivRule
				} 
				else 
				{
					//如果需要把这个信息进行POST 那么需要把这个信息进行二次处理，利用DataSource  匹配到这个值。
					//判断此数据源是不是一个http标示— 是则不必从面根据DataSource 进行匹配。
					if (!nowItem.IsExpress)
					{
						
						if (nowItem.IsUrl) 
						{
							//Url has been taken by upper sentense, So I had to 处理， 取出URL. 然后再进行二次处理。
							itemContext = this.GetUrlContext(nowItem.DataSource);
						} 
						else 
						{
							//URL in the begin and end
							//here EID OW Not URL. return SUB PAGE content.
							for (int k = 0; k < nowCollectionItemAL.Count; k++) 
							{
								if (((O_CollectionItem)nowCollectionItemAL[k]).Name == nowItem.DataSource) 
								{
									itemContext = GetUrlContext(((O_CollectionItem)nowCollectionItemAL[k]).Value.ToString());
									break;
								}
							}
						}
					}
				}
				tmpCollectionItem = GetCollectionItem(nowItem,itemContext);
			}
			return tmpCollectionItem;
		}

		/// <summary>
		/// Matches Rule against the text and reads the group named after the item from the first
		/// match; no match gives an empty RealValue. ReplaceStr words are then deleted, and Value
		/// becomes Prefix + RealValue + Suffix, e.g. ISBN: + 123 gives ISBN:123. Errors are logged
		/// and the partly filled item is returned.
		/// </summary>
		private O_CollectionItem GetCollectionItem(O_Item nowItem,string itemContext)  //nowItem: 要匹配的模板的一个item。itemContext：需要目标匹配的值。
		{
			O_CollectionItem itemResult =  new O_CollectionItem();
			try
			{
				itemResult.Name = nowItem.Name;// get the value of  that PROPERTY of nowItem //get  item name
				
				//nowItem.Rule 其实就是一个item.Value 只是之前没有SetValue方法 没有加入进来的属性集合。
				ArrayList tmpAL = ParseContext.GetHandleGroupResult(itemContext,nowItem.Rule);// regex.Match，Return an ArrayList which contains 'N' group, ((GroupCollection)tmpAL[N])
				if (tmpAL.Count > 0) 
				{
					itemResult.RealValue = ((GroupCollection)tmpAL[0])[nowItem.Name].ToString();// Fetch Item Regex.Match()[Item_Name], you got a GroupCollection
				}
				else 
				{
					itemResult.RealValue = "";
				}
				if (nowItem.ReplaceStr != "") 
				{// XML Tag, Set of strings to replace, seperated by ”,“	
					itemResult.RealValue = DraraRia.Common.Util.DeleteSpecWord(itemResult.RealValue.ToString(),nowItem.ReplaceStr);
				}
				itemResult.Value = nowItem.Prefix + itemResult.RealValue.ToString() + nowItem.Suffix;
				itemResult.RequireSave = nowItem.RequireSave;
			}
			catch (Exception e)
			{
				Util.WriteLog("DataCollection","GetCollectionItem",e.ToString(),nowItem.Name,nowItem.Rule,itemContext);
			}

			return itemResult;		//Obtained a item, Collection item(real value), which would be pass to "DataProcess"
		}

		//从抓到的整个页面中获取所需匹配内容 
		private string GetAccurateContext(string groupRange,string parseContext) 
		{
			string tmpResult;
			if (groupRange != "") 
			{
				// Takes the first match of the group-range pattern; if no match is returned,
				// indexing throws and Collection counts the record as failed.
				tmpResult = ParseContext.GetHandleGroupResult(parseContext,groupRange)[0].ToString();
			}
			else 
			{
					tmpResult = parseContext;
			}
			return tmpResult;
		}

		/// <summary>
		/// 对Url进行处理  返回的是匹配的页面结果。
		/// 之所以没有利用已有的二次处理方面是因为牵涉到一个收集模板的问题。
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		private string GetUrlContext(string url)
		{
			// The cache is looked up by exact URL. A failed fetch throws before anything is
			// cached, and a full cache is emptied completely rather than losing a single entry.
			if(!m_UrlHT.ContainsKey(url))
			{
				string tmpResult = HtmlPage.GetPageContextByGet(url,m_NowCollectionTemplate.CodePage);  //如果没有这个地址才进行处理
				if(m_UrlHT.Count == MaxSaveUrlCount)
				{
					m_UrlHT.Clear(); //到达一定数量那么就把前面的清空
				}
				m_UrlHT.Add(url,tmpResult);
				return tmpResult;
			}

			return  m_UrlHT[url].ToString(); //返回当前已经保存的那个HTML文件中。
		}
	}
}
