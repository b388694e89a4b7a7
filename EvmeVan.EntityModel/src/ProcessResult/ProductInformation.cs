using System;
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;


namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// DataContract for serializing incoming DataSrrviceData.
    /// </summary>
    [DataContract]
    public class ProductInformation {
        /// <summary>
        /// Initializes a new <tt>ProductInformation</tt> instance.
        /// </summary>
        /// <param name="ident1">NC_WORKPIECE_IDS["IDENT1"].</param>
        /// <param name="ident2">NC_WORKPIECE_IDS["IDENT2"].</param>
        /// <param name="ident3">NC_WORKPIECE_IDS["IDENT3"].</param>
        /// <param name="ident4">NC_WORKPIECE_IDS["IDENT4"].</param>
        public ProductInformation(string ident1, string ident2, string ident3, string ident4) {
            this.Ident1 = ident1;
            this.Ident2 = ident2;
            this.Ident3 = ident3;
            this.Ident4 = ident4;
        }

        /// <summary>
        /// Initializes a new <tt>ProductInformation</tt> instance.
        /// </summary>
        /// <param name="idents">First element of the array = NC_WORKPIECE_IDS["IDENT1"].
        /// Second element of the array = NC_WORKPIECE_IDS["IDENT2"].
        /// Third element of the array = NC_WORKPIECE_IDS["IDENT3"].
        /// Fourth element of the array = NC_WORKPIECE_IDS["IDENT4"].</param>
        public ProductInformation(string[] idents) {
            if(idents == null) {
                throw new ArgumentNullException("idents");
            }
            if(idents.Length < 4) {
                throw new ArgumentOutOfRangeException("idents");
            }

            this.Ident1 = idents[0];
            this.Ident2 = idents[1];
            this.Ident3 = idents[2];
            this.Ident4 = idents[3];
        }

        public ProductInformation(WorkpieceIds source) {
            if(source == null) {
                throw new ArgumentNullException("source");
            }

            this.Ident1 = source.Ident1;
            this.Ident2 = source.Ident2;
            this.Ident3 = source.Ident3;
            this.Ident4 = source.Ident4;
        }


        [DataMember]
        private string Ident1 { get; set; }


        [DataMember]
        private string Ident2 { get; set; }


        [DataMember]
        private string Ident3 { get; set; }


        [DataMember]
        private string Ident4 { get; set; }


        /// <summary>
        /// Gets the identificator assigned to the index.
        /// </summary>
        /// <param name="index">Zero based index.</param>
        /// <returns>Ident string: Ident1, Ident2, Ident3 or Ident4.</returns>
        public string GetIdent(int index) {
            switch(index) {
                case 0: {
                    return this.Ident1;
                }

                case 1: {
                    return this.Ident2;
                }

                case 2: {
                    return this.Ident3;
                }

                case 3: {
                    return this.Ident4;
                }

                default: {
                    return null;
                }
            }
        }


        /// <summary>
        /// Sets the ident at the related index.
        /// </summary>
        /// <param name="index">0-based index.</param>
        /// <param name="value">Ident value.</param>
        /// <returns>0 if the index is valid, otherwise -1.</returns>
        public int SetIdent(int index, string value) {
            switch(index) {
                case 0: {
                    this.Ident1 = value;
                    break;
                }

                case 1: {
                    this.Ident2 = value;
                    break;
                }

                case 2: {
                    this.Ident3 = value;
                    break;
                }

                case 3: {
                    this.Ident4 = value;
                    break;
                }

                default: {
                    return (-1);
                }
            }
            return (0);
        }


        public string GetIdentKey(int index) {
            string ident = this.GetIdent(index);
            if(ident != null) {
                return string.Format(CultureInfo.InvariantCulture, "{0}{{{1}}}", ident, ident.GetHashCode());
            }
            return null;
        }


        public override string ToString() {
            string s = string.Format(CultureInfo.InvariantCulture, "ProductInformation: Ident1={0} Ident2={1} Ident3={2} Ident4={3}", this.Ident1, this.Ident2, this.Ident3, this.Ident4);
            return s;
        }
    }
}
