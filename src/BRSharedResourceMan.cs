/*
 * Stores and retrieves the resources attached to an entity (images, signatures and generic
 * documents) and manages report layout files on disk. Image bytes are written under a per-database
 * Resources folder beside the assembly. Resource rows are saved and read through NHibernate
 * sessions opened from a data-access manager that is created lazily. The list methods project
 * selected columns into light DOResource objects, and GetResourceFull fills in the heavy data on
 * demand. The report methods look for .rpx files in the per-database custom, common custom and
 * standard folders, and they pass file names joined onto those folders through
 * CombineWithinFolder, which rejects names that resolve outside the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.CommonUtilities.Helpers;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Reporting;
using Mellelix.DataObjects.Transient;
using Mellelix.DataObjects.Products;
using DataDynamics.ActiveReports;
using Mellelix.BRGeneral.Helpers;
using System.Web.Script.Serialization;
using System.Diagnostics.Contracts;
using NHibernate.Criterion;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Shared-folder implementation of IResourceManager. Paths start from the directory of the
    /// assembly file and the current database name from CurrentBRAdmin, so each database keeps its
    /// own Resources subfolder.
    /// </summary>
    public class BRSharedResourceMan : BRBase, IResourceManager
    {
        /// <summary>
        /// Created on first use by CurrentDAResourceManager and reused for the life of this
        /// instance.
        /// </summary>
        private DAResourceManager _currentDAResourceManager = null;
        /// <summary>
        /// Builds the data-access manager from SessionConnectionString on first access. Every
        /// session opened in this class comes from it.
        /// </summary>
        private DAResourceManager CurrentDAResourceManager
        {
            get
            {
                if (_currentDAResourceManager == null)
                {
                    _currentDAResourceManager = new DAResourceManager(this.SessionConnectionString);
                }

                return _currentDAResourceManager;
            }
        }

        public BRSharedResourceMan()
        { }

        /// <summary>
        /// Binds the manager to a user server session through BRBase. The inherited
        /// SessionConnectionString and Current* helpers used below depend on that session.
        /// </summary>
        public BRSharedResourceMan(DOUserServerSession userServerSession)
            : base(userServerSession)
        { }

        /// <summary>
        /// Dispatches on ResourceType. Images are written to disk and then committed, and documents
        /// are committed with their bytes blanked. Signatures are committed as given, but the
        /// caller gets null back. Logo, or any unlisted type, throws NotImplementedException.
        /// </summary>
        public DOResource SaveResource(DOResource resource)
        {
            switch (resource.ResourceType)
            {
                case ResourceType.Image:
                    return this.SaveImage(resource);

                case ResourceType.Logo:
                    throw new NotImplementedException();

                case ResourceType.GenericDocument:
                    return this.SaveDocument(resource);

                case ResourceType.Signature:
                    this.CommitResource(resource);
                    return null;

                default:
                    throw new NotImplementedException("SharedResourceManager_SaveResource");
            }
        }

        /// <summary>
        /// Writes the image bytes to Resources/&lt;database&gt;/Images/&lt;entity
        /// folder&gt;/&lt;FileName&gt;, records the final path in FileLocation and commits the row.
        /// For an entity other than Staff, FixedAsset, Product or Customer, no folder or file name
        /// is appended, so the path handed to the helper is the database folder itself.
        /// </summary>
        private DOResource SaveImage(DOResource image)
        {
            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);
            string filePath = string.Empty;
            bool isUnique = true;

            //Set the File Location
            if (isUnique)
            {
                filePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());

                //Select the folder based on Entity
                switch (image.Entity)
                {
                    case MellelixEntity.Staff:
                        // The folder literal uses backslashes. CombineWithinFolder turns them into
                        // the platform separator and throws if FileName, for example ..\x.png,
                        // resolves outside the Staff folder.
                        filePath = CombineWithinFolder(Path.Combine(filePath, @"Images\Staff"), image.FileName);
                        break;

                    case MellelixEntity.FixedAsset:
                        filePath = CombineWithinFolder(Path.Combine(filePath, @"Images\FixedAsset"), image.FileName);
                        break;

                    case MellelixEntity.Product:
                        filePath = CombineWithinFolder(Path.Combine(filePath, @"Images\Products"), image.FileName);
                        break;

                    case MellelixEntity.Customer:
                        filePath = CombineWithinFolder(Path.Combine(filePath, @"Images\Customers"), image.FileName);
                        break;
                }
                if (File.Exists(filePath))
                    isUnique = false;
            }


            // filePath is passed by ref, so the helper may change it. FileLocation takes the value
            // after the call, not the one built above.
            ResourceManagementHelper.SaveBinaryDataToFile(image.OriginalData, ref filePath, false);
            image.FileLocation = filePath;
            // Replaces the bytes with a one-byte array before committing, so the saved row holds
            // that placeholder and the image contents exist only in the file.
            image.OriginalData = new byte[1];

            return this.CommitResource(image);
        }

        /// <summary>
        /// Commits a generic document with OriginalData replaced by a one-byte array. No file is
        /// written here, so this method does not keep the bytes the caller supplied.
        /// </summary>
        private DOResource SaveDocument(DOResource document)
        {
            document.OriginalData = new byte[1];
            return CommitResource(document);
        }

        /// <summary>
        /// Joins fileName onto baseDir and returns the result only if its full path lies under
        /// baseDir. Example: baseDir C:\App\Resources\Db\Attachments with fileName ..\x.pdf
        /// resolves to C:\App\Resources\Db\x.pdf. That does not start with the base plus a
        /// separator, so MellelixException is thrown. A rooted fileName replaces baseDir in
        /// Path.Combine and is rejected the same way unless it lies under the folder.
        /// </summary>
        private static string CombineWithinFolder(string baseDir, string fileName)
        {
            baseDir = baseDir.Replace('\\', Path.DirectorySeparatorChar);
            string combined = Path.Combine(baseDir, fileName);
            // The trailing separator is trimmed and then added back so the prefix test matches
            // whole folder names. A sibling such as Attachments2 therefore does not count as being
            // inside Attachments. Case is ignored.
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(combined).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new MellelixException("The file name is not valid.");
            return combined;
        }

        /// <summary>
        /// Saves or updates the resource through CurrentBRSecurity inside one session and one
        /// transaction, then returns the same instance. If SaveOrUpdate or Commit throws, the
        /// exception propagates and the transaction is disposed without a commit.
        /// </summary>
        private DOResource CommitResource(DOResource resource)
        {
            //there should be no need the check for exception.
            using (var session = this.CurrentDAResourceManager.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    this.CurrentBRSecurity.SaveOrUpdate(session, resource);
                    transaction.Commit();
                }
            }


            return resource;
        }

        /// <summary>
        /// Returns the active, non-deleted images of one entity instance. AliasToBean builds new
        /// DOResource objects holding only the projected columns. OriginalData is not projected;
        /// GetResourceFull reads it from FileLocation.
        /// </summary>
        public List<DOResource> GetImageThumbnails(int entityID, MellelixEntity entity)
        {
            List<DOResource> imageThumbnails;
            using (var session = this.CurrentDAResourceManager.OpenSession())
            {
                // Each alias must equal a DOResource property name for AliasToBean to set that
                // property. Properties that are not listed keep their default values.
                imageThumbnails =
                (List<DOResource>)session
                .CreateCriteria(typeof(DOResource))
                .Add(Restrictions.Eq("IsActive", true))
                .Add(Restrictions.Eq("IsDeleted", false))
                .Add(Restrictions.Eq("EntityID", entityID))
                .Add(Restrictions.Eq("Entity", entity))
                .Add(Restrictions.Eq("ResourceType", ResourceType.Image))
                .SetProjection(Projections.ProjectionList()
                        .Add(Projections.Property("ResourceID"), "ResourceID")
                        .Add(Projections.Property("EntityID"), "EntityID")
                        .Add(Projections.Property("ResourceType"), "ResourceType")
                        .Add(Projections.Property("FileLocation"), "FileLocation")
                        .Add(Projections.Property("Description"), "Description")
                        .Add(Projections.Property("Entity"), "Entity")
                        .Add(Projections.Property("ThumbnailData"), "ThumbnailData")
                        .Add(Projections.Property("CreatedBy"), "CreatedBy")
                        .Add(Projections.Property("UpdatedBy"), "UpdatedBy")
                        .Add(Projections.Property("CreatedDate"), "CreatedDate")
                        .Add(Projections.Property("UpdatedDate"), "UpdatedDate")
                        .Add(Projections.Property("IsActive"), "IsActive")
                        .Add(Projections.Property("IsDeleted"), "IsDeleted")
                        .Add(Projections.Property("Version"), "Version")
                        )
                .SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DOResource)))
                .List<DOResource>();
            }

            return imageThumbnails;
        }

        /// <summary>
        /// Uses the same filter and projection as GetImageThumbnails, but for
        /// ResourceType.Signature. GetResourceFull later reloads the whole row by ResourceID.
        /// </summary>
        public List<DOResource> GetSignaturesLight(int entityID, MellelixEntity entity)
        {
            List<DOResource> signatures;
            using (var session = this.CurrentDAResourceManager.OpenSession())
            {
                signatures = (List<DOResource>)session.CreateCriteria(typeof(DOResource))
                .Add(Restrictions.Eq("IsActive", true))
                .Add(Restrictions.Eq("IsDeleted", false))
                .Add(Restrictions.Eq("EntityID", entityID))
                .Add(Restrictions.Eq("Entity", entity))
                .Add(Restrictions.Eq("ResourceType", ResourceType.Signature))
                .SetProjection(Projections.ProjectionList()
                        .Add(Projections.Property("ResourceID"), "ResourceID")
                        .Add(Projections.Property("EntityID"), "EntityID")
                        .Add(Projections.Property("ResourceType"), "ResourceType")
                        .Add(Projections.Property("FileLocation"), "FileLocation")
                        .Add(Projections.Property("Description"), "Description")
                        .Add(Projections.Property("Entity"), "Entity")
                        .Add(Projections.Property("ThumbnailData"), "ThumbnailData")
                        .Add(Projections.Property("CreatedBy"), "CreatedBy")
                        .Add(Projections.Property("UpdatedBy"), "UpdatedBy")
                        .Add(Projections.Property("CreatedDate"), "CreatedDate")
                        .Add(Projections.Property("UpdatedDate"), "UpdatedDate")
                        .Add(Projections.Property("IsActive"), "IsActive")
                        .Add(Projections.Property("IsDeleted"), "IsDeleted")
                        .Add(Projections.Property("Version"), "Version")
                        )
                .SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DOResource)))
                .List<DOResource>();
            }

            return signatures;
        }

        /// <summary>
        /// Lists the active, non-deleted generic documents of one entity instance with a narrower
        /// projection. The thumbnail, audit fields, IsActive, IsDeleted and Version are not loaded
        /// and stay at their defaults.
        /// </summary>
        public List<DOResource> GetDocuments(int entityID, MellelixEntity entity)
        {
            List<DOResource> documents;
            using (var session = this.CurrentDAResourceManager.OpenSession())
            {
                documents = (List<DOResource>)session.CreateCriteria(typeof(DOResource))
                .Add(Restrictions.Eq("IsActive", true))
                .Add(Restrictions.Eq("IsDeleted", false))
                .Add(Restrictions.Eq("EntityID", entityID))
                .Add(Restrictions.Eq("Entity", entity))
                .Add(Restrictions.Eq("ResourceType", ResourceType.GenericDocument))
                .SetProjection(Projections.ProjectionList()
                        .Add(Projections.Property("ResourceID"), "ResourceID")
                        .Add(Projections.Property("EntityID"), "EntityID")
                        .Add(Projections.Property("ResourceType"), "ResourceType")
                        .Add(Projections.Property("FileLocation"), "FileLocation")
                        .Add(Projections.Property("Description"), "Description")
                        .Add(Projections.Property("Entity"), "Entity")
                        )
                .SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DOResource)))
                .List<DOResource>();
            }

            return documents;
        }

        /// <summary>
        /// Fills in the heavy data for a resource that came from a light query. Image reads
        /// OriginalData from FileLocation, then falls through to GenericDocument with fromDB false,
        /// so nothing else happens. Signature sets fromDB and falls through to reload the whole
        /// entity. GenericDocument returns the instance unchanged, and other types throw.
        /// </summary>
        public DOResource GetResourceFull(DOResource resource)
        {
            bool fromDB = false;
            switch (resource.ResourceType)
            {
                case ResourceType.Image:
                    resource.OriginalData = ResourceManagementHelper.ReadFileToBinaryData(resource.FileLocation);
                    goto case ResourceType.GenericDocument;

                case ResourceType.Signature:
                    fromDB = true;
                    goto case ResourceType.GenericDocument;

                case ResourceType.GenericDocument:
                    if (fromDB)
                    {
                        using (var session = this.CurrentDAResourceManager.OpenSession())
                        {
                            // Replaces the reference with the entity loaded by ResourceID, so the
                            // returned object is not the one passed in. Get returns null when no
                            // row has that ID.
                            resource = session.Get<DOResource>(resource.ResourceID);
                        }
                    }
                    break;

                default:
                    throw new NotImplementedException("BRSharedResourceMan_GetResource");
            }

            return resource;
        }

        /// <summary>
        /// Loads the full resource, serializes it with DataContractSerializer into a new temporary
        /// file created by CurrentBRCommon, and returns that file name.
        /// </summary>
        public string GetResourceAsTempFileName(DOResource resource)
        {
            resource = this.GetResourceFull(resource);
            var tempFile = this.CurrentBRCommon.CreateTemporaryFile();

            DataContractSerializer serializer = new DataContractSerializer(typeof(DOResource));

            
            using (var memStream = new MemoryStream())
            {
                serializer.WriteObject(memStream, resource);
                // Rewinds the stream after writing so the helper receives the serialized XML from
                // its beginning.
                memStream.Position = 0;
                ResourceManagementHelper.SaveFileFromStream(memStream, tempFile, string.Empty);
            }
            return tempFile;
        }

        /// <summary>
        /// Deletes the row inside a transaction, then deletes the file at FileLocation. Because the
        /// file step follows the commit, a failed commit leaves the file in place, and a failed
        /// file delete comes after the row is already gone.
        /// </summary>
        public void PurgeResource(DOResource resource)
        {
            using (var session = this.CurrentDAResourceManager.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    // The entity is resolved by ResourceID alone, so only ResourceID and
                    // FileLocation of the argument matter in this method.
                    session.Delete(session.Load(typeof(DOResource), resource.ResourceID));
                    transaction.Commit();
                }
            }

            //delete the file after the main file has been deleted.


            //Delete from the server
            ResourceManagementHelper.DeleteFile(resource.FileLocation);
        }

        /// <summary>
        /// Copies an attachment into Resources/&lt;database&gt;/Attachments and returns the
        /// destination path. The source is sourceFilePath and filename joined with no separator, so
        /// sourceFilePath must already end with one: "C:\Temp\" plus "a.pdf" gives "C:\Temp\a.pdf".
        /// A missing source throws MellelixException, and an existing destination is overwritten.
        /// </summary>
        public string CopyReportAttachment(string sourceFilePath, string filename)
        {
            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);
            string destFilePath = string.Empty;
            string sourceFullPath = string.Format("{0}{1}", sourceFilePath, filename);
            //Set the File Location
            if (File.Exists(sourceFullPath))
            {
                destFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());
                destFilePath = CombineWithinFolder(Path.Combine(destFilePath, "Attachments"), filename);

                //Check if the folder exisits
                string dir = Path.GetDirectoryName(destFilePath);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // Skips the copy when source and destination are the same string, compared
                // case-sensitively, so a file is not copied onto itself.
                if (!(sourceFullPath.Equals(destFilePath)))
                    File.Copy(sourceFullPath, destFilePath, true);

            }
            else
            {
                throw new MellelixException(" Could not find email attachment file.");
            }


            return destFilePath;

        }

        /// <summary>
        /// Copies a report layout to an editable location. With a blank tempSourceFile the source
        /// is the standard report &lt;FileName&gt;.rpx; otherwise tempSourceFile is used as given.
        /// The destination is the per-database Custom Reports folder, or the shared common Custom
        /// Reports folder when IsCommon is set.
        /// </summary>
        public void CreateReportEditableCopy(DOCustomReport customRep, string tempSourceFile, bool overwrite)
        {
            string reportCode = customRep.FileName;

            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);

            string sourceFilePath = string.Empty;
            string destFilePath = string.Empty;
            if (string.IsNullOrWhiteSpace(tempSourceFile))
            {
                sourceFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Standard Reports"), reportCode + ".rpx");
            }
            else
            {
                sourceFilePath = tempSourceFile;
            }



            //Set the File Location
            if (File.Exists(sourceFilePath))
            {
                destFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());

                // IsCommon decides whether the copy is shared by all databases or kept under the
                // current database's folder. DeleteReportEditable and the two edit methods below
                // use the same rule.
                if (!customRep.IsCommon)
                {
                    destFilePath = CombineWithinFolder(Path.Combine(destFilePath, "Custom Reports"), reportCode + ".rpx");
                }
                else
                {
                    destFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Custom Reports"), reportCode + ".rpx");
                }

                //Check if the File exisits
                if (File.Exists(destFilePath) && !overwrite)
                    throw new MellelixException("A custom report already exist for the specified report.");

                //Check if the folder exisits
                string dir = Path.GetDirectoryName(destFilePath);
                // Creates the target folder on first use so File.Copy has a directory to write
                // into.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                if (!(sourceFilePath.Equals(destFilePath)))
                    File.Copy(sourceFilePath, destFilePath, overwrite);

            }
            else
            {
                throw new MellelixException("Could not find report file to copy.");
            }


        }

        /// <summary>
        /// Deletes the editable copy at the path CreateReportEditableCopy writes to. File.Delete
        /// does not throw for an absent file, but it does throw when the folder is missing.
        /// </summary>
        public void DeleteReportEditable(DOCustomReport customRep)
        {
            string reportCode = customRep.FileName;

            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);

            string destFilePath = string.Empty;


            destFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());

            if (!customRep.IsCommon)
            {
                destFilePath = CombineWithinFolder(Path.Combine(destFilePath, "Custom Reports"), reportCode + ".rpx");
            }
            else
            {
                destFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Custom Reports"), reportCode + ".rpx");
            }

            File.Delete(destFilePath);
        }

        /// <summary>
        /// Resolves the layout file for a report and loads it into rpt, creating an ActiveReport
        /// when rpt is null. A label report takes its file name from the CustomField1 of the lookup
        /// selected by its LabelFormat parameter. A non-empty SelectedGroupByFileName then takes
        /// precedence over FileName.
        /// </summary>
        public ActiveReport LoadReport(ActiveReport rpt, DOReport report)
        {
            #region Labels Checking to see if the report is a label
            if (report.IsLabel)
            {
                // SingleOrDefault throws if more than one parameter has the code LabelFormat. When
                // none has it, FileName stays as it is.
                var rptFormat = report.Parameters.SingleOrDefault(x => x.Code == "LabelFormat");
                if (rptFormat != null)
                {
                    // The parameter value is unboxed to int as a lookup ID, so it must hold a
                    // boxed int.
                    var labelFormat = this.CurrentBRLookup.GetLookupExternalByID((int)rptFormat.Value);
                    if (labelFormat != null)
                        report.FileName = labelFormat.CustomField1;
                    else
                        throw new MellelixException("A report layout could not be located.");
                }
            }
            #endregion
            #region Grouping Checking to see if the report is showing items by grouping
            

            string reportFileName = report.FileName;
            if (!string.IsNullOrWhiteSpace(report.SelectedGroupByFileName))
                reportFileName = report.SelectedGroupByFileName;
            # endregion
            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);
            string serverFilePath = string.Empty;
            // The three checks below stop at the first folder that holds <name>.rpx. A
            // per-database custom layout therefore wins over a common custom one, which wins over
            // the standard one.
            bool missing = true;

            //1. Then Check if its a CUSTOM report
            if (missing)
            {
                serverFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());
                serverFilePath = CombineWithinFolder(Path.Combine(serverFilePath, "Custom Reports"), reportFileName + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }

            //2. Then find the COMMON Custom report
            if (missing)
            {
                serverFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Custom Reports"), reportFileName + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }

            //3. Then find STANDARD report
            if (missing)
            {
                serverFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Standard Reports"), reportFileName + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }


            #region Use RPX and locate Layout.Report
            // If no folder held the file, serverFilePath is still the standard-report path, and
            // XmlReader.Create throws FileNotFoundException when it opens it.
            if (rpt == null)
                rpt = new DataDynamics.ActiveReports.ActiveReport();

            using (var xmlReader = XmlReader.Create(serverFilePath))
            {
                // Styles are applied after the layout from one fixed stylesheet in Standard
                // Reports\Styles, whatever the report.
                rpt.LoadLayout(xmlReader);
                //Set Styles
                rpt.LoadStyles(Path.Combine(currentDir, "Resources", "Common", "Standard Reports", "Styles", "MellelixClassic.reportstyle"));
            }

            #endregion

            return rpt;
        }

        /// <summary>
        /// Returns the byte length of the editable report file, found by the same IsCommon rule as
        /// CreateReportEditableCopy. A missing file throws with the path in the message, and the
        /// standard report is not tried as a fallback.
        /// </summary>
        public Int64 GetReportToEditFileSize(DOCustomReport report)
        {
            string reportCode = report.FileName;

            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);
            string serverFilePath = string.Empty;
            bool missing = true;

            //Check if its a CUSTOM report

            if (!report.IsCommon)
            {
                serverFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());
                //we always edit this file/ its definately in the DB. 
                serverFilePath = CombineWithinFolder(Path.Combine(serverFilePath, "Custom Reports"), reportCode + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }
            else //if its a common report
            {
                //Then find the COMMON Custom report
                serverFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Custom Reports"), reportCode + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }

            Int64 fileSize = 0;
            if (!missing)
                fileSize = ResourceManagementHelper.GetFileLength(serverFilePath, string.Empty);
            else
                throw new MellelixException(string.Format("Could not find the custom report file to edit.{0}Server File Path:'{1}'", Environment.NewLine, serverFilePath));

            return fileSize;
        }

        /// <summary>
        /// Looks up the same file that GetReportToEditFileSize measures and throws the same error
        /// when it is missing. It then returns the helper's chunk read at offset with chunksize, so
        /// a caller can fetch the report in pieces.
        /// </summary>
        public System.IO.MemoryStream GetReportToEditFromStream(DOCustomReport report, int chunksize, Int64 offset)
        {
            string reportCode = report.FileName;

            string currentDir = Path.GetDirectoryName(typeof(BRSharedResourceMan).Module.FullyQualifiedName);
            string serverFilePath = string.Empty;
            bool missing = true;

            //Check if its a CUSTOM report

            if (!report.IsCommon)
            {
                serverFilePath = Path.Combine(currentDir, "Resources", CurrentBRAdmin.GetCurrentDatabaseName());
                //we always edit this file/ its definately in the DB. 
                serverFilePath = CombineWithinFolder(Path.Combine(serverFilePath, "Custom Reports"), reportCode + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }
            else
            { 
                //Then find the COMMON Custom report
                serverFilePath = CombineWithinFolder(Path.Combine(currentDir, @"Resources\Common\Custom Reports"), reportCode + ".rpx");
                if (File.Exists(serverFilePath))
                    missing = false;
            }

            //Read the File if its found
            if (missing)
                throw new MellelixException(string.Format("Could not find the custom report file to edit.{0}Server File Path:'{1}'", Environment.NewLine, serverFilePath));

            return ResourceManagementHelper.GetStreamChunkFromFile(serverFilePath, string.Empty, chunksize, offset);

        }
    }
}
