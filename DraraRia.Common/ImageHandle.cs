/*
 * Batch image operations on .jpg, .gif and .bmp files: shrinking files above a byte limit,
 * stamping a text label at the top left, and painting over a mark traced by a template image. Each
 * operation is offered for a single file, a list of paths, or the matching files of a folder. The
 * single-file and folder forms wrap their input in an ArrayList and call the list form, which
 * overwrites each file in place. Each file-backed bitmap is disposed before the result is saved to
 * the same path.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
namespace DraraRia.Common
{
    public class ImageHandle
    {
        /// <summary>
        /// Default byte limit for compression, 102400 bytes (100 KB). Being public and static, a
        /// change affects only instances created afterwards.
        /// </summary>
        public static int TaobaoMaxLength = 102400;
        private int m_MaxLength;
        private ArrayList m_FileTypeList;
        /// <summary>
        /// 图片类
        /// </summary>
        public ImageHandle()
        {
            m_MaxLength = TaobaoMaxLength;
            InitFileType();
        }

        public int MaxLength
        {
            set
            {
                // Zero is rejected because the scale factor below would shrink images to zero
                // size.
                if (value == 0)
                {
                    throw new Exception("长度不能为0");
                }
                m_MaxLength = value;
            }
        }
        private void InitFileType()
        {
            m_FileTypeList = new ArrayList();
            m_FileTypeList.Add("jpg");
            m_FileTypeList.Add("gif");
            m_FileTypeList.Add("bmp");
        }
        private bool IsValidFileType(string fileName)
        {
            bool flag = false;
            for (int i = 0; i < m_FileTypeList.Count; i++)
            {
                // The extension check ignores case and needs at least one character before the
                // dot, so 'PHOTO.JPG' passes while .jpeg and .png files do not.
                if (Regex.IsMatch(fileName, ".+\\." + m_FileTypeList[i] + "$", RegexOptions.IgnoreCase))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        private ArrayList GetFileList(string folderName)
        {
            // Only the folder's top level is searched; subfolders are not included.
            string[] fileName = Directory.GetFiles(folderName, "*.*");
            ArrayList fileList = new ArrayList();
            for (int i = 0; i < fileName.Length; i++)
            {
                if (IsValidFileType(fileName[i]))
                {
                    fileList.Add(fileName[i]);
                }
            }
            return fileList;
        }
        /// <summary>
        /// 压缩文件夹内图片
        /// </summary>
        /// <param name="folderName"></param>
        public void CompressionFolderImage(string folderName)
        {
            CompressionImage(GetFileList(folderName));
        }
        /// <summary>
        /// 压缩单张图片
        /// </summary>
        /// <param name="fileName"></param>
        public void CompressionImage(string fileName)
        {
            ArrayList fileList = new ArrayList();
            fileList.Add(fileName);
            CompressionImage(fileList);
        }
        public void CompressionImage(ArrayList fileList)
        {
            for (int i = 0; i < fileList.Count; i++)
            {
                // The normalized path is written back into the caller's ArrayList, so the caller
                // sees the changed entries.
                fileList[i] = fileList[i].ToString().Replace('\\', Path.DirectorySeparatorChar); //GDI+ 看不到 MONO_IOMAP
                FileInfo file = new FileInfo(fileList[i].ToString());
                int length = (int)file.Length;
                // Files at or under the limit are left untouched.
                if (length > m_MaxLength)
                {
                    Bitmap loadImage = new Bitmap(fileList[i].ToString());
                    // Both sides scale by 0.7 × sqrt(limit / size). E.g. a 409600-byte 800×600
                    // image with the 102400 limit gives sqrt(0.25) = 0.5, a factor of 0.35, and
                    // 280×210.
                    int width = (int)(loadImage.Width * 0.7 * Math.Sqrt((double)m_MaxLength / (double)length));
                    int height = (int)(loadImage.Height * 0.7 * Math.Sqrt((double)m_MaxLength / (double)length));
                    Bitmap compressionImage = new Bitmap(loadImage, width, height);
                    loadImage.Dispose();
                    // The GIF test is case-sensitive, unlike the file filter. So a '.GIF' file,
                    // and every .jpg or .bmp file, is re-encoded as JPEG under its original name.
                    if (Regex.IsMatch(fileList[i].ToString(), ".gif$"))
                    {
                        compressionImage.Save(fileList[i].ToString(), System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else
                    {
                        compressionImage.Save(fileList[i].ToString(), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    compressionImage.Dispose();
                }
            }
        }
        /// <summary>
        /// 给文件夹内所有图片添加信息
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="logo"></param>
        public void AddFolderLogo(string folderName, string logo)
        {
            AddLogo(GetFileList(folderName), logo);

        }
        /// <summary>
        /// 给单张图片添加标记
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="logo"></param>
        public void AddLogo(string fileName, string logo)
        {
            ArrayList fileList = new ArrayList();
            fileList.Add(fileName);
            AddLogo(fileList, logo);
        }
        public void AddLogo(ArrayList fileList, string logo)
        {
            for (int i = 0; i < fileList.Count; i++)
            {
                fileList[i] = fileList[i].ToString().Replace('\\', Path.DirectorySeparatorChar); //GDI+ 看不到 MONO_IOMAP
                Bitmap loadImage = new Bitmap(fileList[i].ToString());
                // Drawing happens on a copy so the file-backed bitmap can be disposed before
                // saving over its path; the copy keeps the source's RawFormat.
                Bitmap adImage = new Bitmap(loadImage);
                Graphics g = Graphics.FromImage(adImage);
                Font logoFont = new Font("隶书", 10);
                SolidBrush logoBrush = new SolidBrush(Color.Black);
                g.DrawString(logo, logoFont, logoBrush, 1, 1);
                System.Drawing.Imaging.ImageFormat format = loadImage.RawFormat;
                loadImage.Dispose();
                adImage.Save(fileList[i].ToString(), format);
                logoBrush.Dispose();
                logoFont.Dispose();
                g.Dispose();
                adImage.Dispose();
            }
        }
        /// <summary>
        /// 删除淘宝logo
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="templateImageName"></param>
        public void DeleteFolderLogo(string folderName, string templateImageName)
        {
            DeleteLogo(GetFileList(folderName), templateImageName);
        }
        /// <summary>
        /// 删除淘宝logo
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="templateImageName"></param>
        public void DeleteLogo(string fileName, string templateImageName)
        {
            ArrayList fileList = new ArrayList();
            fileList.Add(fileName);
            DeleteLogo(fileList, templateImageName);
        }
        public void DeleteLogo(ArrayList fileList, string templateImageName)
        {
            // The template is loaded once and shared by all files. It is aligned to each image's
            // top-left corner: white template pixels mark areas to keep, and every other pixel
            // marks a pixel to repaint from an image pixel whose template pixel is white.
            Bitmap templateImage = new Bitmap(templateImageName);
            for (int i = 0; i < fileList.Count; i++)
            {
                fileList[i] = fileList[i].ToString().Replace('\\', Path.DirectorySeparatorChar); //GDI+ 看不到 MONO_IOMAP
                Bitmap loadImage = new Bitmap(fileList[i].ToString());
                Bitmap tempImage = new Bitmap(loadImage);
                // Scans the template column by column; the bounds checks skip template pixels that
                // fall outside the image.
                for (int tempX = 0; tempX < templateImage.Width; tempX++)
                {

                    // Direction counter, reset for each column: 0 searches up, 1 left, 2 down, 3
                    // right. It advances after every non-white template pixel, whether or not a
                    // source pixel was found.
                    int lastVectorFlag = 0; ;
                    if (tempX >= tempImage.Width)
                    {
                        break;
                    }
                    for (int tempY = 0; tempY < templateImage.Height; tempY++)
                    {
                        if (tempY >= tempImage.Height)
                        {
                            break;
                        }
                        Color color = templateImage.GetPixel(tempX, tempY);

                        // Only exact white (255,255,255) counts as background; near-white template
                        // pixels are treated as part of the mark.
                        if (color.R.ToString() != "255" || color.G.ToString() != "255" || color.B.ToString() != "255")
                        {
                            if (lastVectorFlag == 0)
                            {
                                // Upward and leftward searches stop before index 0, so the first
                                // row or column is never used as a source. If no white template
                                // pixel is found, the pixel keeps its value.
                                for (int i1 = tempY - 1; i1 > 0; i1--)
                                {
                                    Color color1 = templateImage.GetPixel(tempX, i1);

                                    if (color1.R.ToString() == "255" && color1.G.ToString() == "255" && color1.B.ToString() == "255")
                                    {
                                        tempImage.SetPixel(tempX, tempY, tempImage.GetPixel(tempX, i1));
                                        break;
                                    }
                                }
                            }
                            else if (lastVectorFlag == 1)
                            {
                                for (int i1 = tempX - 1; i1 > 0; i1--)
                                {
                                    Color color1 = templateImage.GetPixel(i1, tempY);
                                    if (color1.R.ToString() == "255" && color1.G.ToString() == "255" && color1.B.ToString() == "255")
                                    {
                                        tempImage.SetPixel(tempX, tempY, tempImage.GetPixel(i1, tempY));
                                        break;
                                    }
                                }
                            }
                            else if (lastVectorFlag == 2)
                            {

                                // Downward and rightward searches stop at the edge of the smaller
                                // of the template and the image.
                                for (int i1 = tempY + 1; i1 < templateImage.Height; i1++)
                                {
                                    if (i1 >= tempImage.Height || tempX >= tempImage.Width)
                                    {
                                        break;
                                    }
                                    Color color1 = templateImage.GetPixel(tempX, i1);
                                    if (color1.R.ToString() == "255" && color1.G.ToString() == "255" && color1.B.ToString() == "255")
                                    {
                                        tempImage.SetPixel(tempX, tempY, tempImage.GetPixel(tempX, i1));
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int i1 = tempX + 1; i1 < templateImage.Width; i1++)
                                {
                                    if (i1 >= tempImage.Width || tempY >= tempImage.Height)
                                    {
                                        break;
                                    }
                                    Color color1 = templateImage.GetPixel(i1, tempY);
                                    if (color1.R.ToString() == "255" && color1.G.ToString() == "255" && color1.B.ToString() == "255")
                                    {
                                        tempImage.SetPixel(tempX, tempY, tempImage.GetPixel(i1, tempY));
                                        break;
                                    }
                                }
                            }
                            if (lastVectorFlag == 3)
                            {
                                lastVectorFlag = 0;
                            }
                            else
                            {
                                lastVectorFlag++;
                            }
                        }
                    }
                }
                // The result keeps the original RawFormat and is saved only after the file-backed
                // bitmap is disposed.
                System.Drawing.Imaging.ImageFormat format = loadImage.RawFormat;
                loadImage.Dispose();
                tempImage.Save(fileList[i].ToString(), format);
                tempImage.Dispose();
            }
            templateImage.Dispose();
        }
    }
}
