/*
 * Maps a DataConverterType to its IDataConverter. Only MellelixFoxProV6 is built, and it receives
 * the session, connection string, parameters and data source unchanged. Any other type throws
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Mellelix.BRGeneral.DataConverters;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BRGeneral.Factories
{
    public sealed class DataConverterFactory
    {
        /// <summary>
        /// Private, so the class is used only through its static method.
        /// </summary>
        private DataConverterFactory()
        { }

        public static IDataConverter CreateDataConverter(DataConverterType type, DOUserServerSession userServerSession, string connectionString, List<object> parameters, string dataSource)
        {
            switch (type)
            {
                case DataConverterType.MellelixFoxProV6:
                    return new BRDataConvInfFoxV6(userServerSession, connectionString, parameters, dataSource);

                default:
                    throw new NotImplementedException("Selected Data Converter is not yet implemented.");
            }
        }
    }
}
