/*
 * These xUnit tests exercise the shared resource manager and report files against a database
 * rebuilt by TestDatabase.CreateSession. Each test instance gets its own session, a unique temp
 * folder, and the resources folder beside the built library, named after the current database;
 * Dispose deletes both. The first test saves images, a document and a signature, then lists,
 * reads, exports and purges them. The second test copies an editable report layout and reads it
 * back in chunks. It checks that reports use the custom layout until it is deleted, renders a
 * label and copies an attachment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Reporting;
using Mellelix.DataObjects.Transient;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    /// <summary>
    /// Resources and report files beside the built library (Resources/&lt;database&gt;/...), and report rendering.
    /// </summary>
    public class ResourceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the session already exists when
        /// the constructor asks it for the database name.
        /// </summary>
        private readonly DOUserServerSession session = TestDatabase.CreateSession("resourcetests");
        private readonly string databaseFolder;
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test instance gets its own
        /// folder.
        /// </summary>
        private readonly string tempFolder = Path.Combine(Path.GetTempPath(), "resourcetests-" + Guid.NewGuid().ToString("N"));

        public ResourceTests()
        {
            string libraryFolder = Path.GetDirectoryName(typeof(BRSharedResourceMan).Assembly.Location);
            // Expected file locations below are built from this path, such as
            // Images/Staff/face.png and Attachments/a.txt.
            databaseFolder = Path.Combine(libraryFolder, "Resources", new BRAdmin(session).GetCurrentDatabaseName());
            Directory.CreateDirectory(tempFolder);
        }

        public void Dispose()
        {
            // The resources folder may never have been created if a test fails early, so it is
            // checked; the temp folder always exists because the constructor made it.
            if (Directory.Exists(databaseFolder)) Directory.Delete(databaseFolder, true);
            Directory.Delete(tempFolder, true);
        }

        [Fact]
        public void ResourcesAreSavedListedReadAndPurged()
        {
            // The factory chooses the manager from the "System.ResourceType" setting; the type
            // check makes sure the rest of the test runs against the file-based shared manager.
            IResourceManager manager = ResourceManagerFactory.CreateResourceManager(session, new BRSecurity(session).GetApplicationSetting("System.ResourceType"));
            Assert.IsType<BRSharedResourceMan>(manager);

            byte[] picture = { 1, 2, 3 };
            DOResource image = manager.SaveResource(new DOResource { ResourceType = ResourceType.Image, Entity = MellelixEntity.Staff, EntityID = 1, FileName = "face.png", OriginalData = picture, ThumbnailData = new byte[] { 9 } });
            Assert.Equal(Path.Combine(databaseFolder, "Images", "Staff", "face.png"), image.FileLocation);
            Assert.Equal(picture, File.ReadAllBytes(image.FileLocation));
            // Saving a second image under the same file name is expected to get a different
            // location and to leave the first file's bytes untouched.
            DOResource second = manager.SaveResource(new DOResource { ResourceType = ResourceType.Image, Entity = MellelixEntity.Staff, EntityID = 1, FileName = "face.png", OriginalData = new byte[] { 4 } });
            Assert.NotEqual(image.FileLocation, second.FileLocation);
            Assert.Equal(picture, File.ReadAllBytes(image.FileLocation));
            // A file name that climbs out of the entity folder is expected to be rejected with
            // MellelixException.
            Assert.Throws<MellelixException>(() => manager.SaveResource(new DOResource { ResourceType = ResourceType.Image, Entity = MellelixEntity.Staff, FileName = "../x", OriginalData = picture }));

            manager.SaveResource(new DOResource { ResourceType = ResourceType.GenericDocument, Entity = MellelixEntity.Staff, EntityID = 1, Description = "Contract" });
            // Saving a signature is expected to return null, so the signature is found again later
            // through GetSignaturesLight rather than from this result.
            Assert.Null(manager.SaveResource(new DOResource { ResourceType = ResourceType.Signature, Entity = MellelixEntity.Staff, EntityID = 1, OriginalData = new byte[] { 7, 7 } }));

            List<DOResource> thumbnails = manager.GetImageThumbnails(1, MellelixEntity.Staff);
            // Only the two images count here; the document and the signature are not listed as
            // thumbnails.
            Assert.Equal(2, thumbnails.Count);
            DOResource thumbnail = thumbnails.Single(x => x.ResourceID == image.ResourceID);
            Assert.Equal(new byte[] { 9 }, thumbnail.ThumbnailData);
            Assert.Equal("Contract", Assert.Single(manager.GetDocuments(1, MellelixEntity.Staff)).Description);

            Assert.Equal(picture, manager.GetResourceFull(thumbnail).OriginalData);
            Assert.Equal(new byte[] { 7, 7 }, manager.GetResourceFull(Assert.Single(manager.GetSignaturesLight(1, MellelixEntity.Staff))).OriginalData);

            string tempFile = manager.GetResourceAsTempFileName(thumbnail);
            using (FileStream stream = File.OpenRead(tempFile))
            {
                // The temp file holds a DOResource written with DataContractSerializer, not the
                // raw picture bytes, so it is deserialized before comparing.
                Assert.Equal(picture, ((DOResource)new DataContractSerializer(typeof(DOResource)).ReadObject(stream)).OriginalData);
            }
            File.Delete(tempFile);

            // Purging is expected to delete the image file and drop its entry, leaving only the
            // second image listed.
            manager.PurgeResource(thumbnail);
            Assert.False(File.Exists(image.FileLocation));
            Assert.Equal(second.ResourceID, Assert.Single(manager.GetImageThumbnails(1, MellelixEntity.Staff)).ResourceID);
        }

        [Fact]
        public void ReportFilesAreCopiedReadAndLoadedCustomFirst()
        {
            BRSharedResourceMan manager = new BRSharedResourceMan(session);
            DOCustomReport custom = new DOCustomReport { FileName = "Admin.DataConversion" };
            DataTable table = new DataTable();
            table.Columns.Add("Detail");
            table.Columns.Add("Note");
            table.Rows.Add("Imported 3 staff members", "custom");
            table.Rows.Add("Imported 2 customers", "custom");

            manager.CreateReportEditableCopy(custom, null, false);
            // A second copy without the overwrite flag is expected to throw; the call with a
            // layout path and true then replaces the copy.
            Assert.Throws<MellelixException>(() => manager.CreateReportEditableCopy(custom, null, false));
            string customLayout = Path.Combine(tempFolder, "custom.rpx");
            File.WriteAllText(customLayout, "<ActiveReportsLayout><Sections><Section Type=\"Detail\"><Control Type=\"AR.Field\" DataField=\"Note\" /></Section></Sections></ActiveReportsLayout>");
            manager.CreateReportEditableCopy(custom, customLayout, true);

            long size = manager.GetReportToEditFileSize(custom);
            MemoryStream whole = new MemoryStream();
            // Offsets step by 16 until the size is reached; for a 150-byte file that is offsets 0
            // to 144, ten calls, with the last chunk holding 6 bytes.
            for (long offset = 0; offset < size; offset += 16)
            {
                manager.GetReportToEditFromStream(custom, 16, offset).CopyTo(whole);
            }
            Assert.Equal(File.ReadAllBytes(customLayout), whole.ToArray());

            object userData;
            // The custom layout prints the Note column, so two rows give "custom" twice; carriage
            // returns are removed so line endings do not matter.
            Assert.Equal("custom\ncustom\n", new StreamReader(new BRReporting(session).RunReport(new DOReport { FileName = "Admin.DataConversion" }, table, out userData)).ReadToEnd().Replace("\r", ""));
            manager.DeleteReportEditable(custom);
            Assert.Throws<MellelixException>(() => manager.GetReportToEditFileSize(custom));
            // With the editable copy deleted, the default layout is used and prints the Detail
            // column.
            Assert.Equal("Imported 3 staff members\nImported 2 customers\n", new StreamReader(new BRReporting(session).RunReport(new DOReport { FileName = "Admin.DataConversion" }, table, out userData)).ReadToEnd().Replace("\r", ""));

            DOLookupExternal labelFormat = new BRLookup(session).GetLookupExternals(LookupExternal.LabelFormat).First();
            DataTable labels = new DataTable();
            labels.Columns.Add("Name");
            labels.Columns.Add("Address");
            labels.Rows.Add("Ann Smith", "1 High Street");
            DOReport label = new DOReport { FileName = "Unknown", IsLabel = true };
            label.Parameters.Add(new DOReportParameter { Code = "LabelFormat", Value = labelFormat.LookupID });
            Assert.Equal("Ann Smith\t1 High Street\n", new StreamReader(new BRReporting(session).RunReport(label, labels, out userData)).ReadToEnd().Replace("\r", ""));
            // Lookup ID 999 is expected to match no label format, so loading the label throws.
            label.Parameters[0].Value = 999;
            Assert.Throws<MellelixException>(() => manager.LoadReport(null, label));

            File.WriteAllText(Path.Combine(tempFolder, "a.txt"), "attached");
            // The folder is passed with a trailing separator and the file name separately; the
            // copy lands in the database's Attachments folder.
            string attachment = manager.CopyReportAttachment(tempFolder + Path.DirectorySeparatorChar, "a.txt");
            Assert.Equal(Path.Combine(databaseFolder, "Attachments", "a.txt"), attachment);
            Assert.Equal("attached", File.ReadAllText(attachment));
            Assert.Throws<MellelixException>(() => manager.CopyReportAttachment(tempFolder + Path.DirectorySeparatorChar, "missing.txt"));
        }
    }
}
