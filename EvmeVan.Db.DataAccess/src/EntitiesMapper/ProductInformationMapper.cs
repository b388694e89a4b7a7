/*
 * Maps a product's four identifiers to a product_information row, which is looked up by all four
 * values and inserted with the same four values. There is no update command. Identifier positions
 * 0 to 3 correspond to columns ident_1 to ident_4.
 */
using Npgsql;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class ProductInformationMapper : BaseDataMapper
    {
        public ProductInformationMapper()
        {
            SequenceName = "product_information_product_information_id_seq";
        }

        public ProductInformation ProductInformation { get; set; }

        #region Implementation of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            command.CommandText =
                @"SELECT product_information_id
                                    FROM   product_information
                                    WHERE  ident_1 = :ident_1
                                      AND  ident_2 = :ident_2
                                      AND  ident_3 = :ident_3
                                      AND  ident_4 = :ident_4";
            // Missing identifiers become empty strings, both here and in the insert, so a lookup
            // compares against exactly what an insert stores. For instance, a null third
            // identifier is matched as ident_3 = ''; without this, SQL equality with NULL would
            // never match.
            command.Parameters.AddWithValue("ident_1", ProductInformation.GetIdent(0) ?? string.Empty);
            command.Parameters.AddWithValue("ident_2", ProductInformation.GetIdent(1) ?? string.Empty);
            command.Parameters.AddWithValue("ident_3", ProductInformation.GetIdent(2) ?? string.Empty);
            command.Parameters.AddWithValue("ident_4", ProductInformation.GetIdent(3) ?? string.Empty);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO product_information (ident_1,  ident_2, ident_3, ident_4) 
                  VALUES            (:ident_1,  :ident_2, :ident_3, :ident_4)";
            insertCommand.Parameters.AddWithValue("ident_1", ProductInformation.GetIdent(0) ?? string.Empty);
            insertCommand.Parameters.AddWithValue("ident_2", ProductInformation.GetIdent(1) ?? string.Empty);
            insertCommand.Parameters.AddWithValue("ident_3", ProductInformation.GetIdent(2) ?? string.Empty);
            insertCommand.Parameters.AddWithValue("ident_4", ProductInformation.GetIdent(3) ?? string.Empty);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // Returns null; since the row is found by its four identifier values alone, there are
            // no other columns to change.
            return null;
        }

        #endregion Implementation of BaseDataMapper
    }
}
