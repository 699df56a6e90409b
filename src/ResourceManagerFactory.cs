/*
 * Chooses the IResourceManager implementation named by an application setting. The setting's Value
 * text is converted to ResourceManagerType. Shared, or any value not listed in the switch, gives a
 * BRSharedResourceMan bound to the session. Project and Central throw NotImplementedException.
 */
using System;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral
{
    public sealed class ResourceManagerFactory
    {
        /// <summary>
        /// Private, so callers reach the factory only through CreateResourceManager.
        /// </summary>
        private ResourceManagerFactory()
        { }

        public static IResourceManager CreateResourceManager(DOUserServerSession userServerSession, DOApplicationSetting appSetting)
        {
            var resourceManagerType = (ResourceManagerType)ObjectValueTypeConverter.GetObjectFromString(appSetting.Value, typeof(ResourceManagerType));

            switch (resourceManagerType)
            {
                case ResourceManagerType.Shared:
                    return new BRSharedResourceMan(userServerSession);

                case ResourceManagerType.Project:
                    throw new NotImplementedException();


                case ResourceManagerType.Central:
                    throw new NotImplementedException();

                // An unlisted enum value falls back to the shared manager rather than failing.
                default:
                    return new BRSharedResourceMan(userServerSession);
            }
        }

    }
}
