/*
 * Renders avatar and picture thumbnails as JPEG straight into the current HTTP response, and keeps
 * each rendered Bitmap in a Hashtable stored in Application state so later requests only re-encode
 * it. The first GetMetroPicture overload draws a white letter on a per-user colour; the colour
 * comes from htblusers.metrocolor or is picked from a palette and written back. The second
 * overload, GetAssetPicture and GetHDUserPicture scale a photo from bytes or a file with GetSize,
 * crop it to the target box, stream it and cache it. The Application entries these read
 * ("metropictures", "userpictures", "assetpictures", "hduserpictures" and their "lock_" objects)
 * are cast without null checks, so they must already exist. colorpicture alone returns a Bitmap
 * instead of writing to the response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Collections;
using System.IO;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;

/// <summary>
/// Holds no state of its own apart from the colour lock and palette; the caches live in Application
/// state and are shared by every request.
/// </summary>
static class MetroPicture {

    /// <summary>
    /// Serializes reading, assigning and publishing per-user colours in
    /// Application["coloruserpictures"], so the count-based palette index and the insert happen
    /// together for one request at a time.
    /// </summary>
    internal static object newpictureslock = new object();

    // default avatar colors
    static List<string> defaultavatarcolors = new List<string>() {
        "#99b433",
		"#00a300",
		"#1e7145",
		"#ff0097",
		"#9f00a7",
		"#7e3878",
		"#603cba",
		"#1d1d1d",
		"#00aba9",
		"#2d89ef",
		"#2b5797",
		"#ffc40d",
		"#e3a21a",
		"#da532c",
		"#ee1111",
		"#b91d47"
    };

    /// <summary>
    /// Draws a one-letter avatar on a solid colour; when no letter is available it serves an image
    /// from ~/images through GetHDUserPicture. The result is sent as JPEG with Content-Disposition
    /// and Content-Length headers and cached under a key made from name, domain or id, size and
    /// half flag.
    /// </summary>
    internal static void GetMetroPicture(string strUserName, string strUserDomain, int intPixelSize, bool boolHalfFlag, int intUserId, string strInitialName) {

        // A size of 0 falls back to 12 pixels; other values, negative ones included, are used as
        // given.
        if (intPixelSize == 0) {
            intPixelSize = 12;
        }

        // Lowercasing makes the cache key and the colour lookup keys case-insensitive; it also
        // means any letter later taken by the scan loop from strUserName stays lowercase.
        strUserDomain = strUserDomain.ToLower();
        strUserName = strUserName.ToLower();

        // The user id replaces the domain only when the domain is empty and the id is non-zero.
        // For name "ann", size 40: domain "corp" gives "anncorp-40"; empty domain with id 7 and
        // half flag set gives "ann7-40_|ishalf|"; empty domain with id 0 gives "ann-40".
        string cachekey = strUserName + (strUserDomain == "" && intUserId != 0 ? intUserId.ToString() : strUserDomain) + "-" + intPixelSize.ToString(CultureInfo.InvariantCulture) + (boolHalfFlag ? "_|ishalf|" : "");

        // Reused first as the palette index and later as the loop counter of the letter scan.
        int j = 0;

        Dictionary<string, string> coloruserpictures;
        string initials = "?";

        // strInitialName wins when it has any non-space character; its first character is taken as
        // is and uppercased, so a leading space yields a space.
        if (strInitialName.Replace(" ", "") != "") {
            initials = strInitialName.Substring(0, 1).ToUpper();
        }
        else if (strUserName.Replace(" ", "").Length >= 1) {
            initials = strUserName.Substring(0, 1).ToUpper();
        }

        // With no letter, strUserName "" never exists as a file, so GetHDUserPicture loads
        // winflower.png (passed as strUserDomain) and caches it under the wwinflower.png path
        // given as assetname; the half flag is passed as false here.
        if (initials == "?") {
            GetHDUserPicture("", System.Web.HttpContext.Current.Server.MapPath("~/images") + "\\winflower.png", intPixelSize, new byte[] { }, System.Web.HttpContext.Current.Server.MapPath("~/images") + "\\wwinflower.png", false);
        }
        else {

            // JPEG at quality 100 is used for every write in this method, for the cached and the
            // freshly drawn bitmap alike.
            ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
            EncoderParameters encoderParams = new EncoderParameters(1);
            EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

            encoderParams.Param[0] = encoderParam;

            // The filename uses the raw strInitialName, not the computed letter, e.g.
            // "MetroA40.jpg" for initial name "A" at size 40.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"Metro" + strInitialName + intPixelSize + ".jpg\"");

            // The bitmap is saved while holding lock_metropictures, the same lock under which a
            // replacement disposes the old bitmap, so the encode cannot run on a disposed or
            // concurrently used image.
            if (((Hashtable)System.Web.HttpContext.Current.Application["metropictures"]).ContainsKey(cachekey)) {
                lock (System.Web.HttpContext.Current.Application["lock_metropictures"]) {
                    using (MemoryStream ms = new MemoryStream()) {
                        ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["metropictures"])[cachekey]).Save(ms, jpegCodec, encoderParams);
                        // The length comes from the fully encoded buffer, so the header matches
                        // the bytes written next.
                        System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                        ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
                    }
                };
            }
            else {
                Color avatarcolor;

                // Reached only when strInitialName supplied a letter, because a blank initial name
                // with user name "?" yields "?" and takes the fallback branch above; such entries
                // are drawn on black and touch neither the database nor the colour map.
                if (strUserDomain == "" && strUserName == "?") {
                    avatarcolor = ColorTranslator.FromHtml("#000000");

                }
                else {

                    lock (newpictureslock) {
                        // The map may not exist yet; a new one is created and published to
                        // Application state after the colour is resolved.
                        if (System.Web.HttpContext.Current.Application["coloruserpictures"] != null) {
                            coloruserpictures = (Dictionary<string, string>)System.Web.HttpContext.Current.Application["coloruserpictures"];
                        }
                        else {
                            coloruserpictures = new Dictionary<string, string>();
                        }

                        // With no domain, colours are keyed by user id as "<id>|#", e.g. "7|#";
                        // otherwise the key is "domain/name", e.g. "corp/ann".
                        if (strUserDomain == "" && intUserId != 0) {  //use userid

                            // The database is read only on a miss in the in-memory map, so each
                            // key costs one query per application lifetime.
                            if (!coloruserpictures.ContainsKey(intUserId + "|#")) {
                                string strSQL = "SELECT metrocolor FROM htblusers WHERE userid = @p1";
                                DataTable dt = GARTATRO.DB.ExecuteDataset(strSQL, GARTATRO.DB.NewDBParameter("@p1", intUserId));
                                // A stored non-empty metrocolor is adopted as is; it must be a
                                // string ColorTranslator.FromHtml can parse.
                                if (dt.Rows.Count > 0 && dt.Rows[0]["metrocolor"].ToString() != "") {
                                    coloruserpictures[intUserId + "|#"] = dt.Rows[0]["metrocolor"].ToString();
                                }
                                else {
                                    // Round-robin over the 16 palette entries based on how many
                                    // keys the map holds, of either kind: Count 0 gives (0+15)%16
                                    // = 15, the last colour; Count 1 gives 0; Count 5 gives 4.
                                    j = (coloruserpictures.Count + (defaultavatarcolors.Count - 1)) % defaultavatarcolors.Count;
                                    coloruserpictures[intUserId + "|#"] = defaultavatarcolors[j];

                                    // The picked colour is written back so it is reused after the
                                    // map is rebuilt; when no row matches the id, the update
                                    // changes nothing and only the in-memory map keeps the choice.
                                    strSQL = "UPDATE htblusers SET metrocolor = @p1 WHERE userid = @p2";
                                    GARTATRO.DB.ExecuteNonQuery(strSQL, GARTATRO.DB.NewDBParameter("@p1", defaultavatarcolors[j]), GARTATRO.DB.NewDBParameter("@p2", intUserId));
                                }
                            }

                            // The key is guaranteed present here, either found, read from the
                            // database or just assigned.
                            avatarcolor = ColorTranslator.FromHtml(coloruserpictures[intUserId + "|#"]);

                            // Storing the map back is what publishes a newly created dictionary;
                            // for an existing one it is the same instance.
                            System.Web.HttpContext.Current.Application["coloruserpictures"] = coloruserpictures;

                        }
                        else {

                            // Same lookup and assignment as the id branch, with username and
                            // userdomain both used as the row filter.
                            if (!coloruserpictures.ContainsKey(strUserDomain + "/" + strUserName)) {
                                string strSQL = "SELECT metrocolor FROM htblusers WHERE username = @p1 AND userdomain = @p2";
                                DataTable dt = GARTATRO.DB.ExecuteDataset(strSQL, GARTATRO.DB.NewDBParameter("@p1", strUserName), GARTATRO.DB.NewDBParameter("@p2", strUserDomain));
                                if (dt.Rows.Count > 0 && dt.Rows[0]["metrocolor"].ToString() != "") {
                                    coloruserpictures[strUserDomain + "/" + strUserName] = dt.Rows[0]["metrocolor"].ToString();
                                }
                                else {
                                    // Shares the round-robin formula of the id branch; the count
                                    // also includes id-keyed entries.
                                    j = (coloruserpictures.Count + (defaultavatarcolors.Count - 1)) % defaultavatarcolors.Count;
                                    coloruserpictures[strUserDomain + "/" + strUserName] = defaultavatarcolors[j];

                                    // Persists the palette pick for the domain and name pair.
                                    strSQL = "UPDATE htblusers SET metrocolor = @p1 WHERE userdomain = @p2 AND username = @p3";
                                    GARTATRO.DB.ExecuteNonQuery(strSQL, GARTATRO.DB.NewDBParameter("@p1", defaultavatarcolors[j]), GARTATRO.DB.NewDBParameter("@p2", strUserDomain), GARTATRO.DB.NewDBParameter("@p3", strUserName));
                                }
                            }

                            // The colour is parsed from the cached string for every render that
                            // misses the picture cache.
                            avatarcolor = ColorTranslator.FromHtml(coloruserpictures[strUserDomain + "/" + strUserName]);

                            System.Web.HttpContext.Current.Application["coloruserpictures"] = coloruserpictures;
                        }
                    };

                }

                // The half flag halves the width with integer division, e.g. size 40 gives 20x40
                // and size 41 gives 20x41.
                Bitmap qrcodeImage = new Bitmap(intPixelSize / (boolHalfFlag ? 2 : 1), intPixelSize);

                // The Graphics is disposed at the end, after the bitmap has been cached.
                Graphics g = Graphics.FromImage(qrcodeImage);

                // Fills the whole bitmap with the avatar colour before the letter is drawn.
                g.Clear(avatarcolor);

                // When the lowercased user name starts with non-letters, the first letter after
                // them replaces the initial. For "_bob", j=0 is '_', char 1 'b' is a letter, so
                // the initial becomes "b"; at j=1 'b' stops the loop. The scan never looks past
                // index Length-2, so "_b" keeps its earlier initial.
                for (j = 0; j + 2 < strUserName.Length && (!Char.IsLetter(strUserName.Substring(j, 1)[0]) || strUserName.Substring(j, 1) == "#"); j++) {
                    if (Char.IsLetter(strUserName.Substring(j + 1, 1)[0]) && strUserName.Substring(j + 1, 1) != "#") {
                        initials = strUserName.Substring(j + 1, 1);
                    }
                }

                // The em size is half the pixel size, a third when halved, in points with integer
                // division: 40 gives 20, or 13 when halved.
                Font mid_font = new Font("Tahoma", intPixelSize / (boolHalfFlag ? 3 : 2), FontStyle.Regular);

                // Centring both ways in a rectangle equal to the bitmap places the letter in the
                // middle of the avatar.
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // The rectangle width repeats the halved width of the bitmap, so the letter is
                // centred in the narrow version too.
                g.DrawString(initials, mid_font, Brushes.White, new RectangleF(0, 0, intPixelSize / (boolHalfFlag ? 2 : 1), intPixelSize), sf);

                // The response is written before caching, so the bitmap is encoded once before any
                // other request can reach it.
                using (MemoryStream ms = new MemoryStream()) {
                    qrcodeImage.Save(ms, jpegCodec, encoderParams);
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                    ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
                }

                // Another request may have cached the same key meanwhile; the old bitmap is
                // disposed and removed before Add, which would otherwise throw on the duplicate
                // key.
                lock (System.Web.HttpContext.Current.Application["lock_metropictures"]) {
                    if (((Hashtable)System.Web.HttpContext.Current.Application["metropictures"]).ContainsKey(cachekey)) {
                        ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["metropictures"])[cachekey]).Dispose();
                        ((Hashtable)System.Web.HttpContext.Current.Application["metropictures"]).Remove(cachekey);
                    }
                    ((Hashtable)System.Web.HttpContext.Current.Application["metropictures"]).Add(cachekey, qrcodeImage);
                };

                // qrcodeImage is not disposed because the cache now owns it.
                g.Dispose();
                mid_font.Dispose();
                sf.Dispose();

            }
        }
    }

    /// <summary>
    /// Serves a photo thumbnail from bytFileContent or from a file path, cropped to a square or to
    /// a half-width strip, and caches it in "userpictures" unless the source path contains
    /// "(temp)".
    /// </summary>
    internal static void GetMetroPicture(string strUserName, string strUserDomain, int intPixelSize, byte[] bytFileContent, string assetname, bool boolHalfFlag, bool boolUseThumb) {

        if (intPixelSize == 0) {
            intPixelSize = 12;
        }

        string cachekey = "";
        bool boolDeleteFile = false;

        // Bytes are used when present and the strUserName file is missing or boolUseThumb is set;
        // the key then comes from assetname, e.g. "ann.png-40". boolDeleteFile only marks that the
        // image is decoded from the bytes.
        if (bytFileContent.Length > 0 && (!System.IO.File.Exists(strUserName) || boolUseThumb)) {

            cachekey = assetname + "-" + intPixelSize.ToString(CultureInfo.InvariantCulture);
            boolDeleteFile = true;
        }
        else {
            // Without usable bytes, a missing file or boolUseThumb switches the source path to
            // strUserDomain, and the lowercased path becomes the key, e.g. "c:\pics\ann.jpg-40".
            if (!System.IO.File.Exists(strUserName) || boolUseThumb) {
                strUserName = strUserDomain;
            }

            cachekey = strUserName.ToLowerInvariant() + "-" + intPixelSize.ToString(CultureInfo.InvariantCulture);
        }

        // Half and full renders of the same source are cached separately.
        cachekey = cachekey + (boolHalfFlag ? "_|ishalf|" : "");

        ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
        EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
        EncoderParameter encoderParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

        encoderParams.Param[0] = encoderParam;

        System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + assetname + intPixelSize + ".jpg\"");

        // A hit is re-encoded under lock_userpictures, the lock also held when a cached bitmap is
        // replaced and disposed.
        if (((Hashtable)System.Web.HttpContext.Current.Application["userpictures"]).ContainsKey(cachekey)) {
            lock (System.Web.HttpContext.Current.Application["lock_userpictures"]) {
                using (MemoryStream ms = new MemoryStream()) {
                    ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["userpictures"])[cachekey]).Save(ms, jpegCodec, encoderParams);
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                    ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
                }
            };
        }
        else {
            Image originalImage;

            if (boolDeleteFile) {
                // The decoded image is copied into a new Bitmap because a GDI+ image from
                // Image.FromStream needs its stream open for its whole life, and this stream is
                // disposed right after.
                using (System.IO.MemoryStream tempstream = new System.IO.MemoryStream(bytFileContent)) {
                    using (Image streamImage = Image.FromStream(tempstream)) {
                        originalImage = new Bitmap(streamImage);
                    }
                };
            }
            else {
                // Image.FromFile keeps the file locked until originalImage is disposed at the end
                // of this branch.
                originalImage = Image.FromFile(strUserName);
            }

            // Scales so the shorter side equals intPixelSize: a 300x200 source at 40 gives 60x40.
            Size sResizedFitWithin = GetSize(originalImage.Width, originalImage.Height, intPixelSize);
            Bitmap resizedOriginalImage = new Bitmap(sResizedFitWithin.Width, sResizedFitWithin.Height);
            Graphics resizedImageGraph = Graphics.FromImage(resizedOriginalImage);
            // The white fill shows through any transparent pixels of the source, since JPEG output
            // has no alpha.
            resizedImageGraph.Clear(System.Drawing.Color.White);
            resizedImageGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            resizedImageGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            resizedImageGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            resizedImageGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            resizedImageGraph.DrawImage(originalImage, 0, 0, resizedOriginalImage.Width, resizedOriginalImage.Height);

            // The original dimensions drive the horizontal centring below; the scaled bitmap keeps
            // the same aspect.
            int sw = originalImage.Width;
            int sh = originalImage.Height;

            // The scaled image is JPEG-encoded and decoded again, and that decoded copy is what
            // gets cropped.
            MemoryStream stream = new MemoryStream();
            resizedOriginalImage.Save(stream, jpegCodec, encoderParams);
            Image convertedImage = Image.FromStream(stream);

            // Half mode takes the middle half of the first intPixelSize columns: at 40 the source
            // box is x=10, 20 wide, 40 high; otherwise it is the 40x40 box at the origin.
            Rectangle sourceRectangle = new Rectangle(new Point(boolHalfFlag ? intPixelSize / 4 : 0, 0), new Size(intPixelSize / (boolHalfFlag ? 2 : 1), intPixelSize));
            Bitmap QRCodeExportBitmap = new Bitmap(sourceRectangle.Width, sourceRectangle.Height);

            // For landscape sources nimtops is half the scaled width minus half the target width:
            // 300x200 to 40 gives dblBuffer 5, dblCols 60, nimtops 30-20 = 10. Portrait or square
            // sources keep 0, so they are cropped from the top-left and lose only the bottom.
            int nimtops = 0;
            double dblBuffer = 0;
            double dblCols = 0;
            if (sw > sh) {
                dblBuffer = sh / (double)QRCodeExportBitmap.Width;
                dblCols = sw / dblBuffer;
                nimtops = (int)(dblCols / 2d) - QRCodeExportBitmap.Width / 2;
            }

            Graphics QRCodeExportBitmapGraph = Graphics.FromImage(QRCodeExportBitmap);
            QRCodeExportBitmapGraph.Clear(System.Drawing.Color.White);
            QRCodeExportBitmapGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            QRCodeExportBitmapGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            QRCodeExportBitmapGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            QRCodeExportBitmapGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            if (boolHalfFlag) {
                // Half mode copies the fixed source box and does not use nimtops.
                QRCodeExportBitmapGraph.DrawImage(convertedImage, new Rectangle(0, 0, QRCodeExportBitmap.Width, QRCodeExportBitmap.Height), sourceRectangle, GraphicsUnit.Pixel);
            }
            else {
                // Drawing at -nimtops shifts the landscape image left so its centre lines up with
                // the centre of the output.
                QRCodeExportBitmapGraph.DrawImage(convertedImage, -nimtops, 0);
            }

            using (MemoryStream ms = new MemoryStream()) {
                QRCodeExportBitmap.Save(ms, jpegCodec, encoderParams);
                System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
            }

            // Paths containing "(temp)" are rendered and sent but not cached; in the fallback case
            // this checks the strUserDomain path assigned above.
            if (strUserName.IndexOf("(temp)") == -1) {
                lock (System.Web.HttpContext.Current.Application["lock_userpictures"]) {
                    if (((Hashtable)System.Web.HttpContext.Current.Application["userpictures"]).ContainsKey(cachekey)) {
                        ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["userpictures"])[cachekey]).Dispose();
                        ((Hashtable)System.Web.HttpContext.Current.Application["userpictures"]).Remove(cachekey);

                    }
                    ((Hashtable)System.Web.HttpContext.Current.Application["userpictures"]).Add(cachekey, QRCodeExportBitmap);
                };
            }

            // QRCodeExportBitmap is left undisposed because the cache may now hold it.
            resizedImageGraph.Dispose();
            QRCodeExportBitmapGraph.Dispose();
            convertedImage.Dispose();
            originalImage.Dispose();
            resizedOriginalImage.Dispose();
        }
    }

    /// <summary>
    /// Returns the size that keeps the aspect ratio and makes the shorter side equal maxSize, so
    /// the other side is at least maxSize. Decimal math, with Convert.ToInt32 rounding halves to
    /// even: 300x200 at 40 gives 60x40, and 201x200 at 40 gives 40.2, rounded to 40x40. A zero side
    /// makes the decimal division throw DivideByZeroException.
    /// </summary>
    private static Size GetSize(int originalWidth, int originalHeight, int maxSize) {
        Size newSize = new Size();
        decimal ratio = new decimal(0);
        // Square sources take the else branch and scale by the width, which gives the same factor.
        if (originalHeight < originalWidth) {
            ratio = (decimal)maxSize / (decimal)originalHeight;
        }
        else {
            ratio = (decimal)maxSize / (decimal)originalWidth;
        }


        newSize = new Size(Convert.ToInt32(originalWidth * ratio), Convert.ToInt32(originalHeight * ratio));
        return newSize;
    }

    /// <summary>
    /// Linear, case-insensitive search of the installed GDI+ encoders by MIME type; returns null
    /// when none matches.
    /// </summary>
    private static ImageCodecInfo GetEncoderInfo(String mimeType) {
        int j;
        ImageCodecInfo[] encoders;
        encoders = ImageCodecInfo.GetImageEncoders();
        for (j = 0; j < encoders.Length; ++j) {
            if (encoders[j].MimeType.ToLowerInvariant() == mimeType.ToLowerInvariant())
                return encoders[j];
        }
        return null;
    }

    /// <summary>
    /// Serves a square asset thumbnail from a file, falling back to the strUserDomain path when
    /// strUserName is not an existing file, and caches it in "assetpictures" keyed by the
    /// lowercased path and size. The Hashtable itself is the lock object.
    /// </summary>
    internal static void GetAssetPicture(string strUserName, string strUserDomain, int intPixelSize, byte[] bytFileContent, string assetname) {

        if (intPixelSize == 0) {
            intPixelSize = 12;
        }

        string cachekey = "";

        if (!System.IO.File.Exists(strUserName)) {
            strUserName = strUserDomain;
        }

        // No half flag exists here, so the key is only path and size, e.g. "c:\assets\pc.png-40".
        cachekey = strUserName.ToLowerInvariant() + "-" + intPixelSize.ToString(CultureInfo.InvariantCulture);


        ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
        EncoderParameters encoderParams = new EncoderParameters(1);
        EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

        encoderParams.Param[0] = encoderParam;

        System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + assetname + intPixelSize + ".jpg\"");

        if (((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"]).ContainsKey(cachekey)) {
            // Locks the cache Hashtable while encoding, matching the lock taken when entries are
            // replaced.
            lock (System.Web.HttpContext.Current.Application["assetpictures"]) {
                using (MemoryStream ms = new MemoryStream()) {
                    ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"])[cachekey]).Save(ms, jpegCodec, encoderParams);
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                    ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
                }
            };
        }
        else {
            // File-only source; the file stays locked until originalImage is disposed below.
            Image originalImage = Image.FromFile(strUserName);

            int sw = originalImage.Width;
            int sh = originalImage.Height;

            Size sResizedFitWithin = GetSize(originalImage.Width, originalImage.Height, intPixelSize);
            Bitmap resizedOriginalImage = new Bitmap(sResizedFitWithin.Width, sResizedFitWithin.Height);
            Graphics resizedImageGraph = Graphics.FromImage(resizedOriginalImage);
            resizedImageGraph.Clear(System.Drawing.Color.White);
            resizedImageGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            resizedImageGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            resizedImageGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            resizedImageGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            resizedImageGraph.DrawImage(originalImage, 0, 0, resizedOriginalImage.Width, resizedOriginalImage.Height);

            MemoryStream stream = new MemoryStream();
            resizedOriginalImage.Save(stream, jpegCodec, encoderParams);
            Image convertedImage = Image.FromStream(stream);

            // Always a full square box at the origin.
            Rectangle sourceRectangle = new Rectangle(new Point(0, 0), new Size(intPixelSize, intPixelSize));
            Bitmap QRCodeExportBitmap = new Bitmap(sourceRectangle.Width, sourceRectangle.Height);

            int nimtops = 0;
            double dblBuffer = 0;
            double dblCols = 0;
            // Same centring offset as the other renderers: 300x200 at 40 gives nimtops 10.
            if (sw > sh) {
                dblBuffer = sh / (double)QRCodeExportBitmap.Width;
                dblCols = sw / dblBuffer;
                nimtops = (int)(dblCols / 2d) - QRCodeExportBitmap.Width / 2;
            }

            Image bmp = convertedImage;

            Graphics QRCodeExportBitmapGraph = Graphics.FromImage(QRCodeExportBitmap);
            QRCodeExportBitmapGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            QRCodeExportBitmapGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            QRCodeExportBitmapGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            QRCodeExportBitmapGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            QRCodeExportBitmapGraph.DrawImage(bmp, -nimtops, 0);

            // Unlike the other renderers this caches before writing the response, so the later
            // encode of the now-shared bitmap must take the same lock.
            if (strUserName.IndexOf("(temp)") == -1) {
                lock (System.Web.HttpContext.Current.Application["assetpictures"]) {
                    if (((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"]).ContainsKey(cachekey)) {
                        ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"])[cachekey]).Dispose();
                        ((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"]).Remove(cachekey);

                    }
                    ((Hashtable)System.Web.HttpContext.Current.Application["assetpictures"]).Add(cachekey, QRCodeExportBitmap);
                };
            }

            using (MemoryStream ms = new MemoryStream()) {
                // Holding the lock keeps the encode apart from another request that may be saving
                // or replacing this cached bitmap.
                lock (System.Web.HttpContext.Current.Application["assetpictures"]) {
                    QRCodeExportBitmap.Save(ms, jpegCodec, encoderParams);
                };
                System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
            }

            // The stream behind convertedImage is disposed only after the final encode.
            stream.Dispose();

            resizedImageGraph.Dispose();
            QRCodeExportBitmapGraph.Dispose();
            originalImage.Dispose();
            resizedOriginalImage.Dispose();
        }
    }

    /// <summary>
    /// Serves a square or half-width thumbnail from a file, falling back to strUserDomain, and
    /// always caches it in "hduserpictures" under a key built from assetname, never from the path.
    /// </summary>
    internal static void GetHDUserPicture(string strUserName, string strUserDomain, int intPixelSize, byte[] bytFileContent, string assetname, bool boolHalfFlag) {

        if (intPixelSize == 0) {
            intPixelSize = 12;
        }

        // The key is fixed before the path fallback, so cache hits depend only on assetname, size
        // and half flag.
        string cachekey = assetname + "-" + intPixelSize.ToString(CultureInfo.InvariantCulture) + (boolHalfFlag ? "_|ishalf|" : "");

        if (!System.IO.File.Exists(strUserName)) {
            strUserName = strUserDomain;
        }

        ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
        EncoderParameters encoderParams = new EncoderParameters(1);
        EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

        encoderParams.Param[0] = encoderParam;

        System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + assetname + intPixelSize + ".jpg\"");

        // Cached bitmaps are encoded under lock_hduserpictures, the lock also held while replacing
        // entries.
        if (((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"]).ContainsKey(cachekey)) {
            lock (System.Web.HttpContext.Current.Application["lock_hduserpictures"]) {
                using (MemoryStream ms = new MemoryStream()) {
                    ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"])[cachekey]).Save(ms, jpegCodec, encoderParams);
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                    ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
                }
            };
        }
        else {
            Image originalImage = Image.FromFile(strUserName);

            Size sResizedFitWithin = GetSize(originalImage.Width, originalImage.Height, intPixelSize);
            Bitmap resizedOriginalImage = new Bitmap(sResizedFitWithin.Width, sResizedFitWithin.Height);
            Graphics resizedImageGraph = Graphics.FromImage(resizedOriginalImage);
            resizedImageGraph.Clear(System.Drawing.Color.White);
            resizedImageGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            resizedImageGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            resizedImageGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            resizedImageGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            resizedImageGraph.DrawImage(originalImage, 0, 0, resizedOriginalImage.Width, resizedOriginalImage.Height);

            int sw = originalImage.Width;
            int sh = originalImage.Height;

            MemoryStream stream = new MemoryStream();
            resizedOriginalImage.Save(stream, jpegCodec, encoderParams);
            Image convertedImage = Image.FromStream(stream);

            // Same crop box rule as the second GetMetroPicture overload: at 40 with the half flag,
            // x=10 and 20x40.
            Rectangle sourceRectangle = new Rectangle(new Point(boolHalfFlag ? intPixelSize / 4 : 0, 0), new Size(intPixelSize / (boolHalfFlag ? 2 : 1), intPixelSize));
            Bitmap exportBitmap = new Bitmap(sourceRectangle.Width, sourceRectangle.Height);

            int nimtops = 0;
            double dblBuffer = 0;
            double dblCols = 0;
            // Landscape centring offset; 300x200 at 40 yields 10.
            if (sw > sh) {
                dblBuffer = sh / (double)exportBitmap.Width;
                dblCols = sw / dblBuffer;
                nimtops = (int)(dblCols / 2d) - exportBitmap.Width / 2;
            }

            Graphics exportBitmapGraph = Graphics.FromImage(exportBitmap);
            exportBitmapGraph.Clear(System.Drawing.Color.White);
            exportBitmapGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            exportBitmapGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            exportBitmapGraph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            exportBitmapGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            if (boolHalfFlag) {
                exportBitmapGraph.DrawImage(convertedImage, new Rectangle(0, 0, exportBitmap.Width, exportBitmap.Height), sourceRectangle, GraphicsUnit.Pixel);
            }
            else {
                exportBitmapGraph.DrawImage(convertedImage, -nimtops, 0);
            }

            // Written to the response before caching, so the encode runs while only this request
            // holds the bitmap.
            using (MemoryStream ms = new MemoryStream()) {
                exportBitmap.Save(ms, jpegCodec, encoderParams);
                System.Web.HttpContext.Current.Response.AddHeader("Content-Length", ms.Length.ToString(CultureInfo.InvariantCulture));
                ms.WriteTo(System.Web.HttpContext.Current.Response.OutputStream);
            }

            // Replaces any entry another request added meanwhile, disposing the old bitmap first.
            lock (System.Web.HttpContext.Current.Application["lock_hduserpictures"]) {
                if (((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"]).ContainsKey(cachekey)) {
                    ((Bitmap)((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"])[cachekey]).Dispose();
                    ((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"]).Remove(cachekey);
                }
                ((Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"]).Add(cachekey, exportBitmap);
            };

            // exportBitmap is not disposed since the cache owns it.
            resizedImageGraph.Dispose();
            exportBitmapGraph.Dispose();
            stream.Dispose();
            resizedOriginalImage.Dispose();
            convertedImage.Dispose();
            originalImage.Dispose();
        }
    }

    /// <summary>
    /// Returns a new bitmap for the caller to dispose: black, then the colour strColor (hex without
    /// '#') drawn from (1,1) with size width-1 by height-1. For "ff0000" at 10x10 only the top row
    /// and left column stay black.
    /// </summary>
    internal static Bitmap colorpicture(string strColor, int width, int height) {
        Bitmap qrcodeImage = new Bitmap(width, height);

        using (Graphics g = Graphics.FromImage(qrcodeImage)) {
            using (SolidBrush myBrush = new SolidBrush(System.Drawing.Color.Black)) {
                using (SolidBrush centerBrush = new SolidBrush(System.Drawing.ColorTranslator.FromHtml("#" + strColor))) {
                    g.FillRectangle(myBrush, 0, 0, width, height);
                    // Offsetting by one pixel while shrinking by one leaves the black line on the
                    // top and left edges only.
                    g.FillRectangle(centerBrush, 1, 1, width - 1, height - 1);
                }
            }
        }

        return qrcodeImage;
    }
}
