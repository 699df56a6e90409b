/*
 * Declares a contract for working with DOResource records tied to an entity ID and MellelixEntity,
 * and for report files: loading an ActiveReports report, making and deleting editable copies, and
 * reading them back. Callers hold only the interface, so the storage behind it is set by whichever
 * class implements it.
 */
using Mellelix;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using Mellelix.CommonUtilities;
using Mellelix.BRGeneral;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Reporting;
using Mellelix.DataAccess;
using Microsoft.SqlServer.Server;
using System.Net.Mail;


namespace Mellelix.BRGeneral
{
	public interface IResourceManager
	{
        void DeleteReportEditable(DOCustomReport customRep);
        DOResource SaveResource(DOResource resource);
        List<DOResource> GetImageThumbnails(int entityID, MellelixEntity entity);
        List<DOResource> GetDocuments(int entityID, MellelixEntity entity);
        List<DOResource> GetSignaturesLight(int entityID, MellelixEntity entity);
        DOResource GetResourceFull(DOResource resource);
        string GetResourceAsTempFileName(DOResource resource);
        void PurgeResource(DOResource resource);
        DataDynamics.ActiveReports.ActiveReport LoadReport(DataDynamics.ActiveReports.ActiveReport rpt, DOReport report);
        void CreateReportEditableCopy(DOCustomReport customRep, string tempServerSourceFile, bool overwrite);
        long GetReportToEditFileSize(DOCustomReport report);
        /// <summary>
        /// The chunk size and offset let a caller read the file in pieces, using the length from
        /// GetReportToEditFileSize to know when to stop.
        /// </summary>
        MemoryStream GetReportToEditFromStream(DOCustomReport customReport, int chunksize, long offset);
        string CopyReportAttachment(string sourceFilePath, string filename);
    }
}
