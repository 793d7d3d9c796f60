/*
 * Reads the table and column schema of a database opened through the Jet OLE DB provider and
 * writes C# source files and MSBuild project files for each table. The constructor opens one
 * connection and fills a checkable list view with the tables. Checking a row, or double-clicking
 * it, opens a dialog that stores a two-character identifier and a destination folder in the row's
 * second and third columns. "Gerar" calls DevolveCampos for every checked row and hands its
 * parallel lists of columns, types, key columns, non-null columns and property names to GeraBD,
 * GeraRN, GeraTela and GeraTeste. Each of these writers builds text with a Monta* method and saves
 * it under its own project folder. The second tab writes one transfer-object class per listed
 * table, plus a shared project file, into the folder typed in the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace Pxcpgpxn
{
    /// <summary>
    /// Main form of the generator. Every schema query and every writer runs inside its button and
    /// list-view event handlers, so generation happens on the form's own thread and uses the
    /// connection held in conexao.
    /// </summary>
    public class Pxcwgpxn : Form
    {
            /// <summary>
            /// Connection shared by CarregarTabelas and DevolveCampos. It is opened once in the
            /// constructor, stays open for the life of the form, and is released only in Dispose.
            /// </summary>
            OleDbConnection conexao;
            TabControl tabControl1;
            TabPage tabPage1;
            TabPage tabPage2;
            Button btnGerarTOs;
            Label label1;
            /// <summary>
            /// Destination folder for the transfer-object project on the second tab.
            /// btnGerarTOs_Click requires this folder to exist already; it creates only the
            /// subfolders below it.
            /// </summary>
            TextBox txtCaminhoTO;
            Button btnGerarComponente;
            Button btnSair;
            /// <summary>
            /// One row per database table. Subitem 0 holds the table name, subitem 1 the identifier
            /// and subitem 2 the destination folder. CarregarTabelas fills subitem 0 and leaves the
            /// other two empty, and the dialog handlers fill them later.
            /// </summary>
            ListView lvwTabela;
            /// <summary>
            /// Stays null unless the designer adds components to it; Dispose checks for null before
            /// disposing it.
            /// </summary>
            System.ComponentModel.IContainer components;
            ColumnHeader columnHeader1;
            ColumnHeader columnHeader2;
            ColumnHeader columnHeader3;

        /// <summary>
        /// Devolve o tipo do campo para utilização nas classes
        /// </summary>
        /// <param name="tipo">Tipo do campo no banco de dados</param>
        /// <returns>Devolve o parâmetro padrão para tipo</returns>
        private string DevolveTipo(OleDbType tipo)
        {
            // Maps an OLE DB column type to the Name of a CLR type, so the results are strings
            // such as "Int64", "Byte[]", "DateTime" and "String". typeof(string).Name is "String"
            // with a capital S. These exact strings are spliced into generated generic arguments
            // (CampoTabela<...>, Tela.Ler<...>) and compared by MontaTeste, so changing any of
            // them changes what the generated code refers to.
            switch (tipo)
            {
                // Cases that only break, such as BSTR, Empty, Error, Filetime, IDispatch,
                // IUnknown, PropVariant, VarNumeric and Variant, fall through to the String.Empty
                // returned at the end, just like default.
                case OleDbType.BSTR:
                    break;
                case OleDbType.BigInt:
                    return typeof(Int64).Name;
                case OleDbType.Binary:
                    return typeof(Byte[]).Name;
                case OleDbType.Boolean:
                    return typeof(Boolean).Name;
                case OleDbType.Char:
                    return typeof(Char).Name;
                // Currency is mapped to Double, the same as Double and Decimal below. Numeric,
                // further down, maps to decimal instead.
                case OleDbType.Currency:
                    return typeof(Double).Name;
                case OleDbType.Date:
                // All four date and time kinds collapse into DateTime, so the generated code does
                // not tell a pure date apart from a pure time or a timestamp.
                case OleDbType.DBDate:
                case OleDbType.DBTime:
                case OleDbType.DBTimeStamp:
                    return typeof(DateTime).Name;
                case OleDbType.Double:
                case OleDbType.Decimal:
                    return typeof(Double).Name;
                case OleDbType.Empty:
                    break;
                case OleDbType.Error:
                    break;
                case OleDbType.Filetime:
                    break;
                case OleDbType.Guid:
                    return typeof(Guid).Name;
                case OleDbType.IDispatch:
                    break;
                case OleDbType.IUnknown:
                    break;
                case OleDbType.Integer:
                    return typeof(Int32).Name;
                case OleDbType.LongVarBinary:
                    return typeof(Byte[]).Name;
                case OleDbType.LongVarChar:
                case OleDbType.LongVarWChar:
                    return typeof(string).Name;
                // typeof(decimal).Name yields "Decimal", the same string as typeof(Decimal).Name,
                // so MontaTeste's "Decimal" label covers both Numeric and UnsignedBigInt.
                case OleDbType.Numeric:
                    return typeof(decimal).Name;
                case OleDbType.PropVariant:
                    break;
                // SmallInt and TinyInt both map to Int16, so a tiny integer column gets a 16-bit
                // property.
                case OleDbType.SmallInt:
                case OleDbType.TinyInt:
                    return typeof(Int16).Name;
                case OleDbType.Single:
                    return typeof(Single).Name;
                // Each unsigned kind maps to a wider type so that its full range fits. For
                // example, UnsignedInt can reach 4294967295, which is above Int32's maximum, so it
                // becomes Int64. UnsignedSmallInt (up to 65535) becomes Int32, and UnsignedBigInt
                // becomes Decimal.
                case OleDbType.UnsignedBigInt:
                    return typeof(Decimal).Name;
                case OleDbType.UnsignedInt:
                    return typeof(Int64).Name;
                case OleDbType.UnsignedSmallInt:
                    return typeof(Int32).Name;
                // UnsignedTinyInt needs no widening because Byte is itself unsigned and covers 0
                // to 255.
                case OleDbType.UnsignedTinyInt:
                    return typeof(Byte).Name;
                case OleDbType.VarBinary:
                    return typeof(Byte[]).Name;
                case OleDbType.VarChar:
                    return typeof(string).Name;
                case OleDbType.VarNumeric:
                    break;
                case OleDbType.VarWChar:
                    return typeof(string).Name;
                case OleDbType.Variant:
                    break;
                case OleDbType.WChar:
                    return typeof(string).Name;
                default:
                    break;
            }
            // Reached by every case that breaks. The empty string is appended as is wherever the
            // callers place the type name.
            return String.Empty;
        }

        /// <summary>
        /// Monta o código para a classe TO da tabela indicada
        /// </summary>
        /// <param name="nomeTabela">Nome da tabela para a TO</param>
        /// <param name="campospk">Lista com os campos de chave primária</param>
        /// <param name="tipos">Lista com os tipos de campos retornados do COM</param>
        /// <param name="campos">Lista com os campos da tabela</param>
        /// <param name="nomeCampos">Lista com os nomes padrões de campos</param>
        /// <returns>Devolve o código gerado</returns>
        private string MontaTO(string nomeTabela, List<string> campospk, List<OleDbType> tipos,
            List<string> campos, List<string> nomeCampos)
        {
            // Builds the whole transfer-object source as one string. The lists campos, tipos and
            // nomeCampos must be index-aligned, as DevolveCampos builds them, because index i is
            // used in all three.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using System.Xml.Serialization;\n");
            // The generated class relies on TOTabela, CampoTabela<T>, Linha and Campo, together
            // with LeCampoTabela, from the namespaces it imports; none of those types are declared
            // here.
            codigo.Append("using Altavex.Pxc.Pxcoiexn.BD;\n");
            codigo.Append("\n");
            codigo.Append("namespace Altavex.Pxc.Pxcbtoxn\n");
            codigo.Append("{\n");
            //Comentário e definição da classe
            codigo.Append("    ///<summary>Classe para manipulação dos campos da tabela ").Append(nomeTabela.ToUpper()).Append("</summary>\n");
            // Class name is "TO" plus the table name as listed. For example, table "Cliente" gives
            // "TOCliente", which is the name the BD, RN, screen and test generators also use.
            codigo.Append("    public class TO").Append(nomeTabela).Append(" : TOTabela\n");
            codigo.Append("    {\n");
            //Declaração dos campos
            codigo.Append("        #region Campos\n");
            codigo.Append("\n");
            codigo.Append("        #region Campos chave primária\n");
            //monta os campos de chave primária
            for (int i = 0; i < campos.Count; i++)
            {
                if (!String.IsNullOrEmpty(campospk.Find(c => c == campos[i])))
                {
                    // The field is named with the camel-case name. For example, a column
                    // "NUM_CARTAO" is stored as "Num_cartao" and turned into the field
                    // "numCartao"; with a VarWChar type the line becomes "private
                    // CampoTabela<String> numCartao;".
                    codigo.Append("        private CampoTabela<").Append(DevolveTipo(tipos[i])).Append("> ").
                        Append(nomeCampos[i]).Append(";\n");
                }
            }
            codigo.Append("        #endregion\n");
            codigo.Append("\n");
            codigo.Append("        #region Campos da tabela\n");
            //monta os demais campos da tabela
            for (int i = 0; i < campos.Count; i++)
            {
                if (String.IsNullOrEmpty(campospk.Find(c => c == campos[i])))
                {
                    codigo.Append("        private CampoTabela<").Append(DevolveTipo(tipos[i])).Append("> ").
                        Append(nomeCampos[i]).Append(";\n");
                }
            }
            codigo.Append("        #endregion\n");
            codigo.Append("\n");
            codigo.Append("        #endregion\n");
            codigo.Append("\n");
            codigo.Append("        #region Propriedades\n");
            //monta as propriedades
            for (int i = 0; i < campos.Count; i++)
            {
                codigo.Append("        /// <summary>Campo ").Append(campos[i].ToUpper()).Append(" da tabela ").Append(nomeTabela.ToUpper()).Append("</summary>\n");
                // The XML element name is the raw column name in lower case, for example
                // "num_cartao", not the property name. Serialized XML therefore keeps the database
                // spelling.
                codigo.Append("        [XmlElement(\"").Append(campos[i].ToLower()).Append("\")]\n");
                codigo.Append("        public CampoTabela<").Append(DevolveTipo(tipos[i])).Append("> ").
                    Append(nomeCampos[i][0].ToString().ToUpper()).
                    Append(nomeCampos[i].Substring(1)).Append("\n");
                codigo.Append("        {\n");
                codigo.Append("            get { return ").Append(nomeCampos[i]).Append("; }\n");
                codigo.Append("            set { ").Append(nomeCampos[i]).Append(" = value; }\n");
                codigo.Append("        }\n");
            }
            codigo.Append("        #endregion\n");
            codigo.Append("\n");
            codigo.Append("        #region Métodos\n");
            codigo.Append("        /// <summary>Método para popular os campos da TO").Append(nomeTabela).Append("</summary>\n");
            codigo.Append(String.Format("        /// <param name=\"linha\">Linha para popular os campos da TO{0}</param>\n", nomeTabela));
            // The generated PopularRetorno copies each Campo of a Linha into the matching field
            // through a switch on campo.Nome. The generated BD Listar calls it once per returned
            // row.
            codigo.Append("        public override void PopularRetorno(Linha linha)\n");
            codigo.Append("        {\n");
            codigo.Append("            foreach (Campo campo in linha.Campos)\n");
            codigo.Append("            {\n");
            codigo.Append("                switch (campo.Nome)\n");
            codigo.Append("                {\n");
            for (int i = 0; i < campos.Count; i++)
            {
                // Case labels use the upper-cased column name, for example "NUM_CARTAO". A Campo
                // whose Nome differs in case, or a column that is not listed here, falls into
                // default and leaves its field untouched.
                codigo.Append("                    case \"").Append(campos[i].ToUpper()).Append("\":\n");
                // The field is assigned from LeCampoTabela<T>, with T taken from the same
                // DevolveTipo result used for the field declaration, so declaration and conversion
                // always agree.
                codigo.Append("                        this.").Append(nomeCampos[i]).Append(" = this.LeCampoTabela<").
                    Append(DevolveTipo(tipos[i])).Append(">(campo.Conteudo);\n");
                codigo.Append("                        break;\n");
            }
            codigo.Append("                    default:\n");
            codigo.Append("                        break;\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("        #endregion\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Converte o campo para o padrão de nomeação em propriedade
        /// </summary>
        /// <param name="campo">Campo do parâmetro</param>
        /// <returns>Devolve o campo formatado</returns>
        private string NomeCampo(string campo)
        {
            // Lower-cases the whole name first, so the only upper-case letters in the result are
            // those that follow an underscore.
            string campoTemp = campo.ToLower();
            string novoNome = String.Empty;
            string charTemp;
            // Walks the lowered string one character at a time and builds the result by
            // concatenation.
            for (int i = 0; i < campoTemp.Length; i++)
            {
                charTemp = campoTemp[i].ToString();
                if (i > 0)
                {
                    // Checks the previous character of the lowered string. For "a__b", the second
                    // underscore is upper-cased (still "_") and dropped, and "b" becomes "B",
                    // which gives "aB".
                    if (campoTemp[i - 1] == '_')
                    {
                        charTemp = charTemp.ToUpper();
                    }
                }
                // Underscores are never copied. So "NUM_CARTAO" gives "numCartao", a leading
                // underscore in "_ID" gives "Id", a trailing underscore simply disappears, and an
                // empty input returns an empty string.
                if (charTemp != "_")
                {
                    novoNome += charTemp;
                }
            }
            // Callers upper-case the first character of this result to form property names, so a
            // result of all underscores, which is empty, makes their [0] index throw.
            return novoNome;
        }

        /// <summary>
        /// Monta o código para o teste
        /// </summary>
        /// <param name="identificador">Identificador para o programa</param>
        /// <param name="tabela">Nome da tabela a ser testada</param>
        /// <param name="campospk">Lista com os campos de chave primária da tabela</param>
        /// <param name="tipos">Tipos de campos de banco para o COM</param>
        /// <param name="campos">Campos da tabela</param>
        /// <param name="nomeCampos">Nome padrão para os campos da tabela</param>
        /// <returns>Devolve o código gerado para o teste</returns>
        private string MontaTeste(string identificador, string tabela, List<string> campospk, List<OleDbType> tipos,
            List<string> campos, List<string> camposNotNull, List<string> nomeCampos)
        {
            // Builds an NUnit fixture for the table. Parts that depend on the schema (the Incluir
            // field assignments and the Excluir key assignments) are generated from the lists; the
            // other tests are fixed templates with placeholder comments.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.Interface;\n");
            codigo.Append("using Altavex.Pxc.Pxcbtoxn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn;\n");
            // Imports the RN namespace "Pxcs" plus identifier plus "xn". For example, identifier
            // "ab" gives "Pxcsabxn", the same namespace MontaRN writes, so RN{Tabela} resolves.
            codigo.Append("using Altavex.Pxc.Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn;\n");
            codigo.Append("using NUnit.Framework;\n");
            codigo.Append("\n");

            // The namespace matches the RootNamespace written by MontaProjectTestador, for example
            // "...Pxcuabxn_TestaCliente.Teste".
            codigo.Append("namespace Altavex.Pxc.Pxcu").Append(identificador).Append("xn_Testa").Append(tabela).Append(".Teste\n");
            codigo.Append("{\n");
            codigo.Append("    /// <summary>\n");
            codigo.Append("    ///\n");
            codigo.Append("    /// </summary>\n");
            codigo.Append("    [TestFixture]\n");
            codigo.Append("    public class Testa").Append(tabela).Append(" : AplicacaoTela\n");
            codigo.Append("    {\n");
            //construtores padrão
            codigo.Append("        public Testa").Append(tabela).Append("() :\n");
            // The public parameterless constructor, which NUnit can call, chains to the private
            // one with a fixed database path literal, so the generated tests always open that file
            // and not the database this form was started with.
            codigo.Append("            this(@\"C:\\soft\\pxc\\data\\Pxcz01da.mdb\")\n");
            codigo.Append("        {\n");
            codigo.Append("        }\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        ///\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"caminho\"></param>\n");
            codigo.Append("        private Testa").Append(tabela).Append("(String caminho)\n");
            codigo.Append("            : base(caminho)\n");
            codigo.Append("        { }\n");
            codigo.Append("\n");
            codigo.Append("        [Test(Description = \"\\n========== RNX =========\\nBreve descrição do que faz a RNx.\")]\n");
            codigo.Append("        public void RNX()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valor1 */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo2 */ = /* valor2 */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo3 */ = /* valor3 */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo4 */ = /* valor4 */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo5 */ = /* valor5 */;\n");
            codigo.Append("            Retorno<Int32> retIncluir = rn").Append(tabela).Append(".Incluir(to").Append(tabela).Append(");\n");
            codigo.Append("\n");
            codigo.Append("            Assert.IsFalse(retIncluir.Ok, \"RN1 - falhou, incluiu e não deveria.\");\n");
            codigo.Append("            Assert.AreEqual(retIncluir.Mensagem.ParaOperador, \"Só é permitido incluir ").Append(tabela).Append(" para pessoas físicas.\",\n");
            codigo.Append("                \"RN1 - mensagem errada: retornou: \\\"{0}\\\"\", retIncluir.Mensagem.ParaOperador);\n");
            codigo.Append("\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        [Test(Description = \"\\n========== Incluir =========\")]\n");
            codigo.Append("        public void Incluir()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            //TODO: colocar aqui os dados para testar a inclusão\n");
            // One assignment line per column, with the property name capitalized as in MontaTO and
            // a default literal chosen from the type name.
            for (int i = 0; i < campos.Count; i++)
            {
                codigo.Append("                to").Append(tabela).Append(".");
                codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                codigo.Append(nomeCampos[i].Substring(1));
                codigo.Append(" = ");
                // Switches on the DevolveTipo string. Because string's Type.Name is "String", that
                // label catches all four text kinds (VarChar, WChar, VarWChar and the long
                // variants).
                switch (DevolveTipo(tipos[i]))
                {
                    case "Double":
                    case "Int32":
                    case "Decimal":
                    case "Int16":
                    case "Single":
                    case "Int64":
                    case "Byte":
                        codigo.Append("0");
                        break;
                    case "Guid":
                        codigo.Append("Guid.NewGuid()");
                        break;
                    case "Byte[]":
                        codigo.Append("new Byte[0]");
                        break;
                    case "Boolean":
                        codigo.Append("false");
                        break;
                    case "String":
                        codigo.Append("\"X\"");
                        break;
                    case "Char":
                        codigo.Append("'-'");
                        break;
                    case "DateTime":
                        // The date is taken when the generator runs and is written as a fixed
                        // "yyyy-MM-dd" text inside DateTime.Parse. The generated test therefore
                        // always uses the generation day, not the day it runs.
                        codigo.Append("DateTime.Parse(\"").Append(DateTime.Now.Date.ToString("yyyy-MM-dd")).Append("\")");
                        break;
                    // An unmapped type gives an empty type name, which reaches this default and
                    // emits an assignment with nothing between "=" and ";".
                    default:
                        break;
                }
                codigo.Append(";\n");
            }
            codigo.Append("            Retorno<Int32> retIncluir = rn").Append(tabela).Append(".Incluir(to").Append(tabela).Append(");\n");
            codigo.Append("\n");
            codigo.Append("            Assert.IsTrue(retIncluir.Ok, \"Incluir - erro, retornou: {0}\", retIncluir.Mensagem.ParaOperador);\n");
            codigo.Append("            Console.WriteLine(\"--- conferindo se incluiu na base ---\");\n");
            // A fresh TO is created for the check, so the values assigned for the insert do not
            // act as filters in the Listar that follows.
            codigo.Append("            to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valorX */;\n");
            codigo.Append("            Retorno<List<TO").Append(tabela).Append(">> retListar = rn").Append(tabela).Append(".Listar(to").Append(tabela).Append(");\n");
            codigo.Append("            if (retListar.Ok)\n");
            codigo.Append("            {\n");
            codigo.Append("                if (retListar.Dados.Count == 1)\n");
            codigo.Append("                {\n");
            // The check passes only if exactly one row comes back and its placeholder field
            // matches. Every other path reaches the Assert.Fail after the if-blocks.
            codigo.Append("                    if (retListar.Dados[0]./* campo1 */.LerConteudoOuPadrao() == /* valorX */)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        Assert.Pass(\"Dados encontrados na base.\");\n");
            codigo.Append("                    }\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            Assert.Fail(\"Dados não encontrados na base.\");\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        [Test(Description = \"\\n========== Alterar =========\")]\n");
            codigo.Append("        public void Alterar()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valorX */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo2 */ = /* valor1 */;\n");
            codigo.Append("            Retorno<Int32> retAlterar = rn").Append(tabela).Append(".Alterar(to").Append(tabela).Append(");\n");
            codigo.Append("\n");
            codigo.Append("            Assert.IsTrue(retAlterar.Ok, \"Alterar - erro, retornou: {0}\", retAlterar.Mensagem.ParaOperador);\n");
            codigo.Append("            Console.WriteLine(\"--- conferindo se alterou na base ---\");\n");
            codigo.Append("            to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valorX */;\n");
            codigo.Append("            Retorno<List<TO").Append(tabela).Append(">> retListar = rn").Append(tabela).Append(".Listar(to").Append(tabela).Append(");\n");
            codigo.Append("            if (retListar.Ok)\n");
            codigo.Append("            {\n");
            codigo.Append("                if (retListar.Dados.Count == 1)\n");
            codigo.Append("                {\n");
            codigo.Append("                    if (retListar.Dados[0]./* campo2 */.LerConteudoOuPadrao() == /* valor1 */)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        Assert.Pass(\"Alterou a base para limite igual a /* valor1 */.\");\n");
            codigo.Append("                    }\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            Assert.Fail(\"Não alterou a base.\");\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            // Alterar_1 expects failure carrying RegistroInexistenteMensagem, which is what the
            // generated BD Alterar returns when the UPDATE affects zero rows.
            codigo.Append("        [Test(Description = \"\\n========== Alterar.1 =========\\nAlterando ").Append(tabela).Append(" inexistente\")]\n");
            codigo.Append("        public void Alterar_1()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            // The generated test assigns a second new TO right after the first, so the TO that
            // reaches Alterar holds only the two placeholder values.
            codigo.Append("            to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo2 */ = /* valor1 */;\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valor inexistente */;\n");
            codigo.Append("            Retorno<Int32> retAlterar = rn").Append(tabela).Append(".Alterar(to").Append(tabela).Append(");\n");
            codigo.Append("\n");
            codigo.Append("            Assert.IsFalse(retAlterar.Ok, \"Alterar - alterou, mas o ").Append(tabela).Append(" não existe.\");\n");
            codigo.Append("            Assert.AreEqual(retAlterar.Mensagem.ParaOperador, new RegistroInexistenteMensagem().ToString(),\n");
            codigo.Append("                \"Alterar - mensagem errada: retornou: \\\"{0}\\\"\", retAlterar.Mensagem.ParaOperador);\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        [Test(Description = \"\\n========== Listar =========\\nListar os dados da tabela\")]\n");
            codigo.Append("        public void Listar()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            codigo.Append("            to").Append(tabela).Append("./* campo1 */ = /* valor1 */;\n");
            codigo.Append("            Retorno<List<TO").Append(tabela).Append(">> retListar = rn").Append(tabela).Append(".Listar(to").Append(tabela).Append(");\n");
            codigo.Append("            Assert.IsTrue(retListar.Ok, \"Listar - erro, retornou: {0}\", retListar.Mensagem.ParaOperador);\n");
            codigo.Append("\n");
            codigo.Append("            //mostrando os dados na tela\n");
            // The loop variable is the table name in lower case, for example "cliente". The body
            // written next consists only of commented-out sample lines.
            codigo.Append("            foreach (TO").Append(tabela).Append(" ").Append(tabela.ToLower()).Append(" in retListar.Dados)\n");
            codigo.Append("            {\n");
            codigo.Append("                //Assert.Pass(\"{0} {1} - {2}-{3} R$ {4}\",\n");
            // Emitted as a comment line. The property names in it are fixed sample text, not taken
            // from the schema.
            codigo.Append("                //    ").Append(tabela.ToLower()).Append("./*campo1*/, ").Append(tabela.ToLower()).Append("./*campo2*/, ").Append(tabela.ToLower()).Append(".NumCartao, ").Append(tabela.ToLower()).Append(".Bandeira, ").Append(tabela.ToLower()).Append(".Limite);\n");
            codigo.Append("            }\n");
            // The generated Listar expects exactly one row. Zero rows and more than one row each
            // have their own failure message.
            codigo.Append("            if (retListar.Dados.Count == 1)\n");
            codigo.Append("            {\n");
            codigo.Append("                to").Append(tabela).Append(" = retListar.Dados[0];\n");
            codigo.Append("                if (to").Append(tabela).Append("./*campo1*/.LerConteudoOuPadrao() != /* ? */)\n");
            codigo.Append("                {\n");
            codigo.Append("                    Assert.Fail(\"Número do cartão errado\");\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            else if (retListar.Dados.Count == 0)\n");
            codigo.Append("            {\n");
            codigo.Append("                Assert.Fail(\"Erro, não tem nada na lista\");\n");
            codigo.Append("            }\n");
            codigo.Append("            else\n");
            codigo.Append("            {\n");
            codigo.Append("                Assert.Fail(\"Erro, listou mais de 1\");\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        [Test(Description = \"\\n========== Excluir =========\")]\n");
            codigo.Append("        public void Excluir()\n");
            codigo.Append("        {\n");
            codigo.Append("            RN").Append(tabela).Append(" rn").Append(tabela).Append(" = this.Infra.InstanciarRN<RN").Append(tabela).Append(">();\n");
            codigo.Append("            TO").Append(tabela).Append(" to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            // The Excluir test sets only key properties. Each name comes from
            // NomeCampo(campospk[i]) with its first letter upper-cased, which matches the property
            // MontaTO wrote because DevolveCampos builds nomeCampos with the same NomeCampo. A
            // table without keys gets no assignments here.
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("            to").Append(tabela).Append(".");
                string temp = NomeCampo(campospk[i]);
                codigo.Append(temp[0].ToString().ToUpper());
                codigo.Append(temp.Substring(1));
                codigo.Append(" = /* valor */;\n");
            }
            codigo.Append("            Retorno<Int32> retExcluir = rn").Append(tabela).Append(".Excluir(to").Append(tabela).Append(");\n");
            codigo.Append("\n");
            codigo.Append("            Assert.IsTrue(retExcluir.Ok, \"Excluir - erro, retornou: {0}\", retExcluir.Mensagem.ParaOperador);\n");
            codigo.Append("            Console.WriteLine(\"Conferindo a lista na base:\");\n");
            codigo.Append("            to").Append(tabela).Append(" = new TO").Append(tabela).Append("();\n");
            // The same key assignments are repeated on a fresh TO, so the Listar that checks the
            // deletion filters on the record that was just removed.
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("            to").Append(tabela).Append(".");
                string temp = NomeCampo(campospk[i]);
                codigo.Append(temp[0].ToString().ToUpper());
                codigo.Append(temp.Substring(1));
                codigo.Append(" = /* valor */;\n");
            }
            codigo.Append("            Retorno<List<TO").Append(tabela).Append(">> retListar = rn").Append(tabela).Append(".Listar(to").Append(tabela).Append(");\n");
            codigo.Append("            if (!retListar.Ok)\n");
            codigo.Append("            {\n");
            codigo.Append("                Assert.Fail(\"Listar - erro, retornou: {0}\", retListar.Mensagem.ParaOperador);\n");
            codigo.Append("            }\n");
            codigo.Append("            else\n");
            codigo.Append("            {\n");
            // Any row found after the deletion means the record is still there; an empty list is
            // the only passing result.
            codigo.Append("                if (retListar.Dados.Count > 0)\n");
            codigo.Append("                {\n");
            codigo.Append("                    Assert.Fail(\"Encontrou o registro na base, ou seja, não apagou\");\n");
            codigo.Append("                }\n");
            codigo.Append("                else\n");
            codigo.Append("                {\n");
            codigo.Append("                    Assert.Pass(\"Não encontrou o registro na base, ou seja, a exclusão funcionou\");\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta a RN da tabela
        /// </summary>
        /// <param name="tabela">Tabela para montagem da RN</param>
        /// <param name="identificador">Identificador da RN</param>
        /// <param name="campospk">Campos de chave primária da tabela</param>
        /// <returns>Código com a RN</returns>
        private string MontaRN(string tabela, string identificador, List<string> campospk, List<string> camposNotNull)
        {
            // Builds the business-rule class RN{Tabela}. Its Listar, Incluir, Alterar and Excluir
            // validate the TO and then delegate to BD{Tabela}, which is obtained through
            // this.Infra.InstanciarBD.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.RN;\n");
            codigo.Append("using Altavex.Pxc.Pxcbtoxn;\n");
            // Imports the BD namespace "Pxcq" plus identifier plus "xn", the namespace MontaBD
            // writes, so BD{Tabela} resolves. MontaProjectRN adds the matching assembly reference.
            codigo.Append("using Altavex.Pxc.Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn;\n");
            codigo.Append("\n");
            // The namespace "Pxcs" plus identifier plus "xn" matches MontaProjectRN's
            // RootNamespace and the using written by the test and screen generators.
            codigo.Append("namespace Altavex.Pxc.Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn\n");
            codigo.Append("{\n");
            codigo.Append("    /// <summary>\n");
            codigo.Append("    /// Classe de acesso a tabela ");
            codigo.Append(tabela.ToUpper());
            codigo.Append("\n");
            codigo.Append("    /// </summary>\n");
            codigo.Append("    public class RN");
            codigo.Append(tabela);
            codigo.Append(" : AplicacaoRegraNegocio\n");
            codigo.Append("    {\n");
            codigo.Append("        #region Métodos\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de consulta na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para pesquisa na tabela</param>\n");
            codigo.Append("        /// <returns>Retorna a lista consultada</returns>\n");
            codigo.Append("        public Retorno<List<TO");
            codigo.Append(tabela);
            codigo.Append(">> Listar(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            // Generated Listar has no validation. A BD failure is passed on through RetornarFalha,
            // and any exception becomes a failure built with new Mensagem(e), so callers get a
            // Retorno instead of an exception.
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                //TODO: regras de negócio\n");
            codigo.Append("                BD");
            codigo.Append(tabela);
            codigo.Append(" bd");
            codigo.Append(tabela);
            codigo.Append(" = this.Infra.InstanciarBD<BD");
            codigo.Append(tabela);
            codigo.Append(">();\n");
            codigo.Append("                Retorno<List<TO");
            codigo.Append(tabela);
            codigo.Append(">> retListar = bd");
            codigo.Append(tabela);
            codigo.Append(".Listar(to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                if (!retListar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return this.Infra.RetornarFalha<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(retListar.Mensagem);\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(retListar.Dados, new OperacaoRealizadaMensagem());\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de inclusão na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para inclusão</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros incluídos</returns>\n");
            codigo.Append("        public Retorno<Int32> Incluir(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                #region Validação de campos obrigatórios\n");
            //validação de campos obrigatórios
            for (int i = 0; i < camposNotNull.Count; i++)
            {
                codigo.Append("                if (!to");
                codigo.Append(tabela);
                codigo.Append(".");
                string campo = NomeCampo(camposNotNull[i]);
                // Substring(0, 1) plus Substring(1) capitalizes the first letter, the same
                // property-name rule used in MontaTO.
                codigo.Append(campo.Substring(0, 1).ToUpper());
                codigo.Append(campo.Substring(1));
                codigo.Append(".TemConteudo)\n");
                codigo.Append("                {\n");
                codigo.Append("                    return this.Infra.RetornarFalha<Int32>(new CampoObrigatorioMensagem(\"");
                // The message argument is the column name in upper case, for example "NUM_CARTAO",
                // not the property name.
                codigo.Append(camposNotNull[i].ToUpper());
                codigo.Append("\"));\n");
                codigo.Append("                }\n");
            }
            codigo.Append("                #endregion\n");
            codigo.Append("                //TODO: regras de negócio\n");
            codigo.Append("                BD");
            codigo.Append(tabela);
            codigo.Append(" bd");
            codigo.Append(tabela);
            codigo.Append(" = this.Infra.InstanciarBD<BD");
            codigo.Append(tabela);
            codigo.Append(">();\n");
            codigo.Append("                Retorno<Int32> retIncluir;\n");
            // The insert runs inside an EscopoTransacional. EfetivarTransacao is reached only
            // after the BD call reports success; a failed result returns from inside the using
            // block before that line is reached.
            codigo.Append("                using (EscopoTransacional escopo = this.Infra.CriarEscopoTransacional())\n");
            codigo.Append("                {\n");
            codigo.Append("                    retIncluir = bd");
            codigo.Append(tabela);
            codigo.Append(".Incluir(to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                    if (!retIncluir.Ok)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        return this.Infra.RetornarFalha<Int32>(retIncluir.Mensagem);\n");
            codigo.Append("                    }\n");
            codigo.Append("                    escopo.EfetivarTransacao();\n");
            codigo.Append("                }\n");
            // The success result carries the BD's Dados unchanged, which the generated doc comment
            // describes as the number of records inserted.
            codigo.Append("                return this.Infra.RetornarSucesso<Int32>(retIncluir.Dados, new OperacaoRealizadaMensagem(\"Inclusão\"));\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de atualização na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para alteração</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros atualizados</returns>\n");
            codigo.Append("        public Retorno<Int32> Alterar(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            //validação dos campos da chave primária
            codigo.Append("                #region Validação dos campos da chave primária\n");
            // Alterar validates only key columns. Non-key fields may be left empty, because the
            // generated BD Alterar filters the UPDATE by the key fields.
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("                if (!to");
                codigo.Append(tabela);
                codigo.Append(".");
                string campo = NomeCampo(campospk[i]);
                codigo.Append(campo.Substring(0, 1).ToUpper());
                codigo.Append(campo.Substring(1));
                codigo.Append(".TemConteudo)\n");
                codigo.Append("                {\n");
                codigo.Append("                    return this.Infra.RetornarFalha<Int32>(new CampoObrigatorioMensagem(\"");
                codigo.Append(campospk[i].ToUpper());
                codigo.Append("\"));\n");
                codigo.Append("                }\n");
            }
            codigo.Append("                #endregion\n");
            codigo.Append("                //TODO: regras de negócio\n");
            codigo.Append("                BD");
            codigo.Append(tabela);
            codigo.Append(" bd");
            codigo.Append(tabela);
            codigo.Append(" = this.Infra.InstanciarBD<BD");
            codigo.Append(tabela);
            codigo.Append(">();\n");
            codigo.Append("                Retorno<Int32> retAlterar;\n");
            // Same transactional pattern as Incluir: the commit call comes only after a successful
            // BD result.
            codigo.Append("                using (EscopoTransacional escopo = this.Infra.CriarEscopoTransacional())\n");
            codigo.Append("                {\n");
            codigo.Append("                    retAlterar = bd");
            codigo.Append(tabela);
            codigo.Append(".Alterar(to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                    if (!retAlterar.Ok)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        return this.Infra.RetornarFalha<Int32>(retAlterar.Mensagem);\n");
            codigo.Append("                    }\n");
            codigo.Append("                    escopo.EfetivarTransacao();\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<Int32>(retAlterar.Dados, new OperacaoRealizadaMensagem(\"Alteração\"));\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de exclusão na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para filtro da exclusão</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros excluídos</returns>\n");
            codigo.Append("        public Retorno<Int32> Excluir(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                #region Validação dos campos da chave primária\n");
            // Excluir also requires every key field. A table without key columns generates no
            // checks at all, and the TO goes to the BD as it is.
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("                if (!to");
                codigo.Append(tabela);
                codigo.Append(".");
                string campo = NomeCampo(campospk[i]);
                codigo.Append(campo.Substring(0, 1).ToUpper());
                codigo.Append(campo.Substring(1));
                codigo.Append(".TemConteudo)\n");
                codigo.Append("                {\n");
                codigo.Append("                    return this.Infra.RetornarFalha<Int32>(new CampoObrigatorioMensagem(\"");
                codigo.Append(campospk[i].ToUpper());
                codigo.Append("\"));\n");
                codigo.Append("                }\n");
            }
            codigo.Append("                #endregion\n");
            codigo.Append("                //TODO: regras de negócio\n");
            codigo.Append("                BD");
            codigo.Append(tabela);
            codigo.Append(" bd");
            codigo.Append(tabela);
            codigo.Append(" = this.Infra.InstanciarBD<BD");
            codigo.Append(tabela);
            codigo.Append(">();\n");
            codigo.Append("                Retorno<Int32> retExcluir;\n");
            codigo.Append("                using (EscopoTransacional escopo = this.Infra.CriarEscopoTransacional())\n");
            codigo.Append("                {\n");
            codigo.Append("                    retExcluir = bd");
            codigo.Append(tabela);
            codigo.Append(".Excluir(to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                    if (!retExcluir.Ok)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        return this.Infra.RetornarFalha<Int32>(retExcluir.Mensagem);\n");
            codigo.Append("                    }\n");
            codigo.Append("                    escopo.EfetivarTransacao();\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<Int32>(retExcluir.Dados, new OperacaoRealizadaMensagem(\"Exclusão\"));\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("        #endregion\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta a classe de mensagens da RN da tabela
        /// </summary>
        /// <param name="nomeTabela">Tabela em questão</param>
        /// <param name="identificador">Identificador da operação</param>
        /// <returns>Devolve o código gerado</returns>
        private string MontaMensagem(string nomeTabela, string identificador)
        {
            // Builds a per-table message class together with a TipoFalha enum, both in the RN
            // namespace "Pxcs" plus identifier plus "xn".
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn;\n");
            codigo.Append("\n");
            //namespace
            codigo.Append("namespace Altavex.Pxc.Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn\n");
            codigo.Append("{\n");
            //enum de erros possíveis
            codigo.Append("    /// <summary>Tipos de falha para a RN de ");
            codigo.Append(nomeTabela);
            codigo.Append("</summary>\n");
            codigo.Append("    public enum TipoFalha\n");
            codigo.Append("    {\n");
            codigo.Append("        CampoInvalido\n");
            codigo.Append("        //TODO: incluir demais erros previstos\n");
            codigo.Append("    }\n");
            codigo.Append("\n");
            //classe de mensagens da RN
            codigo.Append("    /// <summary>Classe de mensagens para a RN de ");
            codigo.Append(nomeTabela);
            codigo.Append("</summary>\n");
            // The class is named "Mensagem" plus the table name, for example "MensagemCliente",
            // and derives from the library's Mensagem.
            codigo.Append("    public class Mensagem");
            codigo.Append(nomeTabela);
            codigo.Append(" : Mensagem\n");
            codigo.Append("    {\n");
            codigo.Append("        public Mensagem");
            codigo.Append(nomeTabela);
            codigo.Append("(TipoFalha tipoFalha, params string[] parametro)\n");
            codigo.Append("        {\n");
            codigo.Append("            switch (tipoFalha)\n");
            codigo.Append("            {\n");
            codigo.Append("                case TipoFalha.CampoInvalido:\n");
            // The generated CampoInvalido case reads parametro[0], so constructing it with no
            // extra arguments throws IndexOutOfRangeException in the generated code.
            codigo.Append("                    this.mensagem = string.Format(\"Campo {0} inválido.\", parametro[0]);\n");
            codigo.Append("                    break;\n");
            codigo.Append("                default:\n");
            codigo.Append("                    break;\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta a classe BD da tabela
        /// </summary>
        /// <param name="tabela">Tabela em questão</param>
        /// <param name="identificador">Identificador da operação</param>
        /// <param name="campospk">Lista com os campos da chave primária na tabela</param>
        /// <param name="campos">Lista de campos da tabela</param>
        /// <param name="nomeCampos">Lista com os nomes dos campos padrão para visualização</param>
        /// <returns>Devolve o código gerado</returns>
        private string MontaBD(string tabela, string identificador, List<string> campospk, List<string> campos, List<string> nomeCampos)
        {
            // Builds the data-access class BD{Tabela}. Each generated method assembles its SQL in
            // this.Sql, and two generated helpers, MontarCamposChave and MontarCampos, walk the
            // key fields and the other fields through a MontarCampo delegate.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using Altavex.Pxc.Pxcbtoxn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.BD;\n");
            codigo.Append("\n");
            // The namespace "Pxcq" plus identifier plus "xn" is what MontaRN imports and
            // MontaProjectBD uses as RootNamespace.
            codigo.Append("namespace Altavex.Pxc.Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn\n");
            codigo.Append("{\n");
            codigo.Append("    /// <summary>\n");
            codigo.Append("    /// Classe de acesso a tabela ");
            codigo.Append(tabela.ToUpper());
            codigo.Append("\n");
            codigo.Append("    /// </summary>\n");
            codigo.Append("    public class BD");
            codigo.Append(tabela);
            codigo.Append(" : AplicacaoDados\n");
            codigo.Append("    {\n");
            codigo.Append("        #region Métodos\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de consulta na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para pesquisa na tabela</param>\n");
            codigo.Append("        /// <returns>Retorna a lista consultada</returns>\n");
            codigo.Append("        public Retorno<List<TO");
            codigo.Append(tabela);
            codigo.Append(">> Listar(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                //Limpa o comando SQL\n");
            // Every generated method first clears Comando, Temporario and Parametros, so nothing
            // left by an earlier statement on the same instance ends up in the new one.
            codigo.Append("                this.Sql.Comando.Length = 0;\n");
            codigo.Append("                //Limpa o comando SQL temporário\n");
            codigo.Append("                this.Sql.Temporario.Length = 0;\n");
            codigo.Append("                //Limpa os parâmatros do comando\n");
            codigo.Append("                this.Sql.Parametros.Clear();\n");
            codigo.Append("                this.Sql.Comando.Append(\"SELECT \");\n");
            //lista os campos da tabela
            for (int i = 0; i < campos.Count; i++)
            {
                codigo.Append("                this.Sql.Comando.Append(\"");
                codigo.Append(campos[i].ToUpper());
                if (i + 1 < campos.Count)
                    codigo.Append(",");
                codigo.Append(" \");\n");
            }
            codigo.Append("                this.Sql.Comando.Append(\"FROM ");
            codigo.Append(tabela.ToUpper());
            codigo.Append("\");\n");
            codigo.Append("                //Monta os campos de chave primária\n");
            // Both field walkers are called with MontarCampoWhere, so key fields and then the
            // other fields of the filter TO are offered as WHERE conditions, key fields first.
            codigo.Append("                this.MontarCamposChave(this.Sql.MontarCampoWhere, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                //Monta os demais campos da tabela\n");
            codigo.Append("                this.MontarCampos(this.Sql.MontarCampoWhere, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                //Executa a consulta na tabela\n");
            // After Consultar, each Linha gets a new TO{Tabela} filled by PopularRetorno, so the
            // list holds one TO per returned row, in the order the rows arrived.
            codigo.Append("                Retorno<List<Linha>> retListar = this.Consultar();\n");
            codigo.Append("                if (!retListar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return this.Infra.RetornarFalha<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(retListar.Mensagem);\n");
            codigo.Append("                }\n");
            codigo.Append("                List<TO");
            codigo.Append(tabela);
            codigo.Append("> lista = new List<TO");
            codigo.Append(tabela);
            codigo.Append(">();\n");
            codigo.Append("                foreach (Linha linha in retListar.Dados)\n");
            codigo.Append("                {\n");
            codigo.Append("                    TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append("Linha = new TO");
            codigo.Append(tabela);
            codigo.Append("();\n");
            codigo.Append("                    to");
            codigo.Append(tabela);
            codigo.Append("Linha.PopularRetorno(linha);\n");
            codigo.Append("                    lista.Add(to");
            codigo.Append(tabela);
            codigo.Append("Linha);\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(lista, new OperacaoRealizadaMensagem());\n");

            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<List<TO");
            codigo.Append(tabela);
            codigo.Append(">>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de inclusão na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para inclusão</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros incluídos</returns>\n");
            codigo.Append("        public Retorno<Int32> Incluir(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                //Limpa o comando SQL\n");
            codigo.Append("                this.Sql.Comando.Length = 0;\n");
            codigo.Append("                //Limpa o comando SQL temporário\n");
            codigo.Append("                this.Sql.Temporario.Length = 0;\n");
            codigo.Append("                //Limpa os parâmatros do comando\n");
            codigo.Append("                this.Sql.Parametros.Clear();\n");
            // The INSERT column list is built through MontarCampoInsert, key fields first.
            // Temporario is then appended after ") VALUES (", so those same calls are expected to
            // collect the value part in Temporario, in the same field order.
            codigo.Append("                this.Sql.Comando.Append(\"INSERT INTO ");
            codigo.Append(tabela.ToUpper());
            codigo.Append(" (\");\n");
            codigo.Append("                this.MontarCamposChave(this.Sql.MontarCampoInsert, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                this.MontarCampos(this.Sql.MontarCampoInsert, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                this.Sql.Comando.Append(\") VALUES (\");\n");
            codigo.Append("                this.Sql.Comando.Append(this.Sql.Temporario.ToString());\n");
            codigo.Append("                this.Sql.Comando.Append(\")\");\n");

            // A failing Executar result is returned as it is; only success is rewrapped with
            // OperacaoRealizadaMensagem.
            codigo.Append("                Retorno<Int32> retExecutar = this.Executar();\n");
            codigo.Append("                if (!retExecutar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return retExecutar;\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<Int32>(retExecutar.Dados, new OperacaoRealizadaMensagem());\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de atualização na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para alteração</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros atualizados</returns>\n");
            codigo.Append("        public Retorno<Int32> Alterar(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                //Limpa o comando SQL\n");
            codigo.Append("                this.Sql.Comando.Length = 0;\n");
            codigo.Append("                //Limpa o comando SQL temporário\n");
            codigo.Append("                this.Sql.Temporario.Length = 0;\n");
            codigo.Append("                //Limpa os parâmatros do comando\n");
            codigo.Append("                this.Sql.Parametros.Clear();\n");
            // The UPDATE is built as SET (non-key fields through MontarCampoSet) followed by the
            // key fields through MontarCampoWhere. The calls are emitted in the same order as the
            // clauses of the statement, so swapping them would change the SQL text.
            codigo.Append("                this.Sql.Comando.Append(\"UPDATE ");
            codigo.Append(tabela.ToUpper());
            codigo.Append(" SET \");\n");
            codigo.Append("                this.MontarCampos(this.Sql.MontarCampoSet, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("                //montar campos da PK\n");
            codigo.Append("                this.MontarCamposChave(this.Sql.MontarCampoWhere, to");
            codigo.Append(tabela);
            codigo.Append(");\n");

            codigo.Append("                Retorno<Int32> retExecutar = this.Executar();\n");
            codigo.Append("                if (!retExecutar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return retExecutar;\n");
            codigo.Append("                }\n");
            // Zero affected rows is turned into a RegistroInexistenteMensagem failure, which the
            // generated Alterar_1 test checks for.
            codigo.Append("                if (retExecutar.Dados == 0)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return this.Infra.RetornarFalha<Int32>(new RegistroInexistenteMensagem());\n");
            codigo.Append("                }\n");
            codigo.Append("                return this.Infra.RetornarSucesso<Int32>(retExecutar.Dados, new OperacaoRealizadaMensagem());\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Executa o comando de exclusão na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos para filtro da exclusão</param>\n");
            codigo.Append("        /// <returns>Retorna a quantidade de registros excluídos</returns>\n");
            codigo.Append("        public Retorno<Int32> Excluir(TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            // Excluir clears the same three buffers as the other methods, only without the
            // explanatory comments.
            codigo.Append("                this.Sql.Comando.Length = 0;\n");
            codigo.Append("                this.Sql.Temporario.Length = 0;\n");
            codigo.Append("                this.Sql.Parametros.Clear();\n");
            codigo.Append("                this.Sql.Comando.Append(\"DELETE FROM ");
            codigo.Append(tabela.ToUpper());
            codigo.Append("\");\n");
            codigo.Append("                //montar campos da PK\n");
            // The DELETE is filtered only by the key fields. With no key columns,
            // MontarCamposChave invokes nothing, and the statement consists of "DELETE FROM" and
            // the table name alone.
            codigo.Append("                this.MontarCamposChave(this.Sql.MontarCampoWhere, to");
            codigo.Append(tabela);
            codigo.Append(");\n");
            codigo.Append("\n");
            codigo.Append("                Retorno<Int32> retExecutar = this.Executar();\n");
            codigo.Append("                if (!retExecutar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return retExecutar;\n");
            codigo.Append("                }\n");
            // As in Alterar, a zero row count becomes RegistroInexistenteMensagem rather than a
            // success.
            codigo.Append("                if (retExecutar.Dados == 0)\n");
            codigo.Append("                {\n");
            codigo.Append("                    return this.Infra.RetornarFalha<Int32>(new RegistroInexistenteMensagem());\n");
            codigo.Append("                }\n");
            codigo.Append("                else\n");
            codigo.Append("                {\n");
            codigo.Append("                    return this.Infra.RetornarSucesso<Int32>(retExecutar.Dados, new OperacaoRealizadaMensagem());\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                return this.Infra.RetornarFalha<Int32>(new Mensagem(e));\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Campos de chave primária da tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"montagem\"></param>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\"></param>\n");
            // The generated MontarCamposChave has one montagem.Invoke per key column. It passes
            // the upper-case column name and the matching TO property, whose name is rebuilt here
            // with NomeCampo.
            codigo.Append("        private void MontarCamposChave(MontarCampo montagem, TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("            montagem.Invoke(\"");
                codigo.Append(campospk[i].ToUpper());
                codigo.Append("\", to");
                codigo.Append(tabela);
                codigo.Append(".");
                string temp = NomeCampo(campospk[i]);
                codigo.Append(temp[0].ToString().ToUpper());
                codigo.Append(temp.Substring(1));
                codigo.Append(");\n");
            }
            codigo.Append("        }\n");
            codigo.Append("\n");
            codigo.Append("        /// <summary>\n");
            codigo.Append("        /// Campos não chave primária na tabela\n");
            codigo.Append("        /// </summary>\n");
            codigo.Append("        /// <param name=\"montagem\">Método que será acionado na execução</param>\n");
            codigo.Append("        /// <param name=\"to");
            codigo.Append(tabela);
            codigo.Append("\">Campos da tabela</param>\n");
            codigo.Append("        private void MontarCampos(MontarCampo montagem, TO");
            codigo.Append(tabela);
            codigo.Append(" to");
            codigo.Append(tabela);
            codigo.Append(")\n");
            codigo.Append("        {\n");
            //monta os demais campos da tabela, monta pelo campo físico pois tem a mesma ordem da classe.
            for (int i = 0; i < campos.Count; i++)
            {
                if (!campospk.Exists(c => c == campos[i]))
                {
                    codigo.Append("            montagem.Invoke(\"");
                    codigo.Append(campos[i].ToUpper());
                    codigo.Append("\", to");
                    codigo.Append(tabela);
                    codigo.Append(".");
                    codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                    codigo.Append(nomeCampos[i].Substring(1));
                    codigo.Append(");\n");
                }
            }
            codigo.Append("        }\n");
            codigo.Append("        #endregion\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        #region Janela princial
        /// <summary>
        /// Creates the form for one database file. The order matters: controls first, then the
        /// connection, then the table list, which needs both.
        /// </summary>
        public Pxcwgpxn(string caminhoBase)
        {
            string provider = "Microsoft.Jet.OLEDB.4.0";

            // Builds the OLE DB connection string from the provider name and the path, in the form
            // "Provider=...;Data Source=" followed by caminhoBase exactly as given.
            string strConn = String.Format("Provider={0};Data Source={1}", provider, caminhoBase);

            // The designer code has to run before CarregarTabelas, because that method uses
            // lvwTabela and its column headers.
            InitializeComponent();

            conexao = new OleDbConnection();

            conexao.ConnectionString = strConn;
            // If Open throws, the exception leaves the constructor and no form is created.
            // Otherwise the connection stays open until Dispose.
            conexao.Open();

            // Fills the list once at start-up; nothing else in this class calls it again.
            this.CarregarTabelas();
        }

        /// <summary>
        /// Carrega as tabelas do banco
        /// </summary>
        private void CarregarTabelas()
        {
            // Clears the list first, so a repeated call would not duplicate rows. The widths set
            // next override the ones in InitializeComponent.
            this.lvwTabela.Items.Clear();
            this.lvwTabela.Columns[0].Width = 180;
            this.lvwTabela.Columns[1].Width = 90;
            this.lvwTabela.Columns[2].Width = 320;
            // GetSchema("Tables") returns rows whose standard columns are TABLE_CATALOG,
            // TABLE_SCHEMA, TABLE_NAME and TABLE_TYPE, in that order, which is why indexes 2 and 3
            // are used below.
            DataTable tables = conexao.GetSchema("Tables");
            string nomeTabela;
            foreach (DataRow row in tables.Rows)
            {
                // Keeps only rows whose TABLE_TYPE is "TABLE", so views and system tables are left
                // out of the list.
                if (row.ItemArray[3].ToString().ToUpper() == "TABLE")
                {
                    nomeTabela = row.ItemArray[2].ToString();
                    // Normalizes the name to an initial capital followed by lower case, for
                    // example "CLIENTE" to "Cliente" or "cliente_conta" to "Cliente_conta". Every
                    // generated class and file name is built from this spelling.
                    nomeTabela = nomeTabela.Substring(0, 1).ToUpper() + nomeTabela.Substring(1).ToLower();
                    ListViewItem lvi = new ListViewItem(nomeTabela);
                    // Placeholders for the identifier and destination columns.
                    // btnGerarComponente_Click rejects a row until its identifier has exactly two
                    // characters.
                    lvi.SubItems.Add(String.Empty);
                    lvi.SubItems.Add(String.Empty);
                    this.lvwTabela.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Fecha o programa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Closing the form leads to Dispose, which also disposes the database connection.
            this.Close();
        }

        /// <summary>
        /// Gera os programas da tabela selecionada (BD, RN, Tela e Testes)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGerarComponente_Click(object sender, EventArgs e)
        {
            // Counts the tables actually generated, so the success message appears only if at
            // least one row passed the identifier check.
            int geradas = 0;
            List<string> campospk, campos, camposNotNull, nomes;
            List<OleDbType> tipos;
            foreach (ListViewItem item in this.lvwTabela.CheckedItems)
            {
                // Only rows whose identifier is exactly two characters long are generated. For
                // example, "ab" passes, while "" and "abc" show the warning. The writers cut
                // "Pxc?" plus identifier plus "xn" to 8 characters for the assembly title, so
                // other lengths would not fit that. The destination is not checked here; the
                // writers create it.
                if (item.SubItems[1].Text.Length == 2)
                {
                    //devolve os campos da tabela
                    this.DevolveCampos(item.SubItems[0].Text, out campospk, out camposNotNull, out campos, out tipos, out nomes);
                    // Incremented before the writers run. An exception in any writer leaves the
                    // handler immediately, files already written stay on disk, and no success
                    // message is shown.
                    geradas++;
                    //gera o BD da tabela
                    this.GeraBD(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, campospk, campos, nomes);
                    //gera a RN da tabela
                    this.GeraRN(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, campospk, camposNotNull);
                    //gera a Tela da tabela
                    this.GeraTela(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, campospk, tipos, campos, camposNotNull, nomes);
                    //gera os Testes
                    this.GeraTeste(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, campospk, camposNotNull, tipos, campos, nomes);
                }
                else
                    MessageBox.Show("Informe o identificador e o caminho para a tabela " + item.SubItems[0].Text, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // Rows rejected above each showed their own warning, so this message only reports that
            // some generation happened.
            if (geradas > 0)
                MessageBox.Show("Classe(s) gerada(s) com sucesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Gera os arquivos para o BD da tabela
        /// </summary>
        /// <param name="nomeTabela">Nome da tabela</param>
        /// <param name="identificador">Identificador para o BD</param>
        /// <param name="destino">Pasta destino da criação dos arquivos</param>
        /// <param name="campospk">Campos de chave primária da tabela</param>
        /// <param name="campos">Campos da tabela</param>
        /// <param name="nomeCampos">Nomes dos campos da tabela</param>
        private void GeraBD(string nomeTabela, string identificador, string destino, List<string> campospk, List<string> campos, List<string> nomeCampos)
        {
            // The project folder is named "Pxcq" plus identifier plus "xn_" plus table, for
            // example "Pxcqabxn_Cliente" for identifier "ab" and table "Cliente".
            string nomeProj = "Pxcq" + identificador + "xn_" + nomeTabela;
            // Appends a trailing backslash, because every path below is built by plain
            // concatenation.
            if (!destino.EndsWith("\\"))
                destino += "\\";
            // Creates the destination, the project folder and its "pgm" subfolder when they are
            // missing. Existing folders and files are reused.
            if (!Directory.Exists(destino))
                Directory.CreateDirectory(destino);
            if (!Directory.Exists(destino + nomeProj))
                Directory.CreateDirectory(destino + nomeProj);
            if (!Directory.Exists(destino + nomeProj + "\\pgm"))
                Directory.CreateDirectory(destino + nomeProj + "\\pgm");
            //cria o arquivo de projeto
            string arquivo = destino + nomeProj + "\\Pxcq" + identificador + "xn" + ".csproj";
            // StreamWriter with append set to false overwrites any file already there, so
            // regenerating replaces earlier output, including hand edits.
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProjectBD(identificador, nomeTabela));
                sw.Close();
            }
            //cria o arquivo de assemblyinfo
            string nomeArquivo = "Pxcq" + identificador + "xn_AssemblyInfo";
            arquivo = destino + nomeProj + "\\pgm\\" + nomeArquivo + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                // nomeArquivo starts with "Pxcq" plus the two-character identifier plus "xn", so
                // Substring(0, 8) gives exactly "Pxcqabxn", the assembly name; the GUID is derived
                // from this title.
                sw.Write(this.MontaAssembly(nomeArquivo.Substring(0, 8)));
                sw.Close();
            }
            //cria o arquivo
            arquivo = destino + nomeProj + "\\pgm\\Pxcq" + identificador + "xn_" + nomeTabela + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaBD(nomeTabela, identificador, campospk, campos, nomeCampos));
                sw.Close();
            }
        }

        /// <summary>
        /// Gera o projeto com uma tela para teste da RN da tabela
        /// </summary>
        /// <param name="nomeTabela">Nome da tabela</param>
        /// <param name="identificador">Identificador para o BD e RN</param>
        /// <param name="destino">Pasta onde ficarão os arquivos a serem gerados</param>
        /// <param name="campospk">Campos da chave primária da tabela</param>
        /// <param name="tipos">Tipos dos campos</param>
        /// <param name="campos">Campos da tabela</param>
        /// <param name="camposNotNull">Campos que não podem ser nullo</param>
        /// <param name="nomeCampos">Nomes dos campos da tabela</param>
        private void GeraTela(string nomeTabela, string identificador, string destino, List<string> campospk, List<OleDbType> tipos,
            List<string> campos, List<string> camposNotNull, List<string> nomeCampos)
        {
            // Screen project folder, for example "Pxcwabxn_Cliente". The folder creation and file
            // overwriting work as in GeraBD.
            string nomeProj = "Pxcw" + identificador + "xn_" + nomeTabela;
            if (!destino.EndsWith("\\"))
                destino += "\\";
            if (!Directory.Exists(destino))
                Directory.CreateDirectory(destino);
            if (!Directory.Exists(destino + nomeProj))
                Directory.CreateDirectory(destino + nomeProj);
            if (!Directory.Exists(destino + nomeProj + "\\pgm"))
                Directory.CreateDirectory(destino + nomeProj + "\\pgm");
            //cria o arquivo de projeto
            string arquivo = destino + nomeProj + "\\Pxcw" + identificador + "xn" + ".csproj";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProjectTela(identificador, nomeTabela));
                sw.Close();
            }
            //cria o arquivo de assemblyinfo
            string nomeArquivo = "Pxcw" + identificador + "xn_AssemblyInfo";
            arquivo = destino + nomeProj + "\\pgm\\" + nomeArquivo + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                // The title is again the first 8 characters, for example "Pxcwabxn", which depends
                // on the two-character identifier.
                sw.Write(this.MontaAssembly(nomeArquivo.Substring(0, 8)));
                sw.Close();
            }
            //cria o arquivo de Program
            arquivo = destino + nomeProj + "\\pgm\\Pxcw" + identificador + "xn_Program" + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProgramTela(identificador));
                sw.Close();
            }
            //cria o arquivo de Tela
            arquivo = destino + nomeProj + "\\pgm\\Pxcw" + identificador + "xn_Tela" + nomeTabela + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaMenuTela(identificador, nomeTabela, campospk, tipos, campos, camposNotNull, nomeCampos));
                sw.Close();
            }
        }

        /// <summary>
        /// Gera o projeto com o testador unitario da tabela
        /// </summary>
        /// <param name="nomeTabela">Nome da tabela</param>
        /// <param name="identificador">Identificador para o BD e RN</param>
        /// <param name="destino">Pasta onde ficarão os arquivos a serem gerados</param>
        /// <param name="campospk">Campos da chave primária da tabela</param>
        /// <param name="tipos">Tipos dos campos</param>
        /// <param name="campos">Campos da tabela</param>
        /// <param name="camposNotNull">Campos que não podem ser nullo</param>
        /// <param name="nomeCampos">Nomes dos campos da tabela</param>
        private void GeraTeste(string nomeTabela, string identificador, string destino, List<string> campospk, List<string> camposNotNull, List<OleDbType> tipos,
            List<string> campos, List<string> nomeCampos)
        {
            // Test project folder, for example "Pxcuabxn_TestaCliente". Unlike the other writers,
            // the project file name below also includes the table.
            string nomeProj = "Pxcu" + identificador + "xn_Testa" + nomeTabela;
            if (!destino.EndsWith("\\"))
                destino += "\\";
            if (!Directory.Exists(destino))
                Directory.CreateDirectory(destino);
            if (!Directory.Exists(destino + nomeProj))
                Directory.CreateDirectory(destino + nomeProj);
            if (!Directory.Exists(destino + nomeProj + "\\pgm"))
                Directory.CreateDirectory(destino + nomeProj + "\\pgm");
            //cria o arquivo de projeto
            string arquivo = destino + nomeProj + "\\Pxcu" + identificador + "xn_Testa" + nomeTabela + ".csproj";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProjectTestador(identificador, nomeTabela));
                sw.Close();
            }
            //cria o arquivo de assemblyinfo
            string nomeArquivo = "Pxcu" + identificador + "xn_AssemblyInfo";
            arquivo = destino + nomeProj + "\\pgm\\" + nomeArquivo + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                // The title and product differ here. For example, the product is
                // "Pxcuabxn_TestaCliente" and the title is "Pxcuabxn_TestaCliente.Teste", matching
                // the AssemblyName in MontaProjectTestador. The GUID comes from the title.
                string temp = nomeArquivo.Substring(0, 8) + "_Testa" + nomeTabela;
                sw.Write(this.MontaAssembly(temp + ".Teste", temp));
                sw.Close();
            }
            //cria o arquivo de teste
            arquivo = destino + nomeProj + "\\pgm\\Pxcu" + identificador + "xn_Testa" + nomeTabela + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                // MontaTeste receives the lists in its own parameter order (keys, types, columns,
                // non-null, names), which differs from this method's parameter order.
                sw.Write(this.MontaTeste(identificador, nomeTabela, campospk, tipos, campos, camposNotNull, nomeCampos));
                sw.Close();
            }
        }

        /// <summary>
        /// Gera os arquivos para a RN da tabela selecionada
        /// </summary>
        /// <param name="tabela">Nome da tabela</param>
        /// <param name="identificador">Identificador para a RN</param>
        /// <param name="destino">Pasta destino dos arquivos a serem gerados</param>
        /// <param name="campospk">Campos da tabela</param>
        private void GeraRN(string tabela, string identificador, string destino, List<string> campospk, List<string> camposNotNull)
        {
            // RN project folder, for example "Pxcsabxn_Cliente". It gets four files: project,
            // assembly info, RN class and message class.
            string nomeProj = "Pxcs" + identificador + "xn_" + tabela;
            if (!destino.EndsWith("\\"))
                destino += "\\";
            if (!Directory.Exists(destino))
                Directory.CreateDirectory(destino);
            if (!Directory.Exists(destino + nomeProj))
                Directory.CreateDirectory(destino + nomeProj);
            if (!Directory.Exists(destino + nomeProj + "\\pgm"))
                Directory.CreateDirectory(destino + nomeProj + "\\pgm");
            //cria o arquivo de projeto
            string arquivo = destino + nomeProj + "\\Pxcs" + identificador + "xn" + ".csproj";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProjectRN(identificador, tabela));
                sw.Close();
            }
            //cria o arquivo de assemblyinfo
            string nomeArquivo = "Pxcs" + identificador + "xn_AssemblyInfo";
            arquivo = destino + nomeProj + "\\pgm\\" + nomeArquivo + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                // The assembly title is "Pxcs" plus identifier plus "xn", cut to 8 characters.
                sw.Write(this.MontaAssembly(nomeArquivo.Substring(0, 8)));
                sw.Close();
            }
            //cria o arquivo
            arquivo = destino + nomeProj + "\\pgm\\Pxcs" + identificador + "xn_" + tabela + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaRN(tabela, identificador, campospk, camposNotNull));
                sw.Close();
            }
            //cria o arquivo de mensagens
            arquivo = destino + nomeProj + "\\pgm\\Pxcs" + identificador + "xn_Mensagem" + tabela + ".cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaMensagem(tabela, identificador));
                sw.Close();
            }
        }

        /// <summary>
        /// Monta o assemblyinfo
        /// </summary>
        /// <param name="arquivo">Arquivo para montar o assemblyinfo</param>
        /// <returns>Código fonte do assemblyinfo do arquivo indicado</returns>
        private string MontaAssembly(string arquivo)
        {
            // Uses the same string for title and product. Only GeraTeste needs them to differ.
            return this.MontaAssembly(arquivo, arquivo);
        }

        /// <summary>
        /// Monta o assemblyinfo
        /// </summary>
        /// <param name="assemblyTitle">Titulo do assembly</param>
        /// <param name="productName">Nome do produto (pode ser diferente do titulo)</param>
        private string MontaAssembly(string assemblyTitle, string productName)
        {
            // Produces an assembly-info source whose GUID depends only on assemblyTitle, so
            // regenerating the same project gives the same GUID.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using System.Reflection;\n");
            codigo.Append("using System.Runtime.InteropServices;\n");
            codigo.Append("\n");
            // CLSCompliant(true) is written into every generated assembly.
            codigo.Append("[assembly: CLSCompliant(true)]\n");
            codigo.Append("[assembly: AssemblyTitle(\"");
            codigo.Append(assemblyTitle);
            codigo.Append("\")]\n");
            codigo.Append("[assembly: AssemblyCompany(\"Dorvevo\")]\n");
            codigo.Append("[assembly: AssemblyProduct(\"");
            codigo.Append(productName);
            codigo.Append("\")]\n");
            codigo.Append("[assembly: AssemblyCopyright(\"Copyright © Dorvevo 2013\")]\n");
            // All generated assemblies get the same fixed assembly and file version.
            codigo.Append("[assembly: AssemblyVersion(\"1.0.0.0\")]\n");
            codigo.Append("[assembly: AssemblyFileVersion(\"1.0.0.0\")]\n");
            codigo.Append("[assembly: ComVisible(false)]\n");
            // The GUID comes from hashing the title. For example, the titles "Pxcqabxn" and
            // "Pxcsabxn" give different GUIDs, and rerunning with the same title gives the same
            // GUID again.
            codigo.Append("[assembly: Guid(\"");
            codigo.Append(GetDeterministicGuid(assemblyTitle).ToString());
            codigo.Append("\")]\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Cria um GUID para o assembly
        /// </summary>
        /// <param name="input">String para criar o hash de GUID</param>
        private Guid GetDeterministicGuid(string input)
        {
            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5CryptoServiceProvider provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Encoding.Default is the machine's ANSI code page, so a title with non-ASCII
            // characters can hash differently on machines with different code pages. ASCII titles
            // give the same bytes everywhere.
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
            // MD5 always yields 16 bytes, which is exactly the length the Guid(byte[]) constructor
            // requires.
            byte[] hashBytes = provider.ComputeHash(inputBytes);
            Guid hashGuid = new Guid(hashBytes);

            return hashGuid;
        }

        /// <summary>
        /// Monta o arquivo de projeto do programa de geração de TOs
        /// </summary>
        /// <param name="tabelas">Tabelas com TOs que serão geradas</param>
        private string MontaProjectTO(List<string> tabelas)
        {
            // Builds the library project for all transfer objects. It lists one Compile item per
            // table name passed in, plus the shared assembly-info file.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" ToolsVersion=\"12.0\">\n");
            codigo.Append("  <PropertyGroup>\n");
            codigo.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            codigo.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            codigo.Append("    <ProductVersion>8.0.50727</ProductVersion>\n");
            codigo.Append("    <SchemaVersion>2.0</SchemaVersion>\n");
            codigo.Append("    <OutputType>Library</OutputType>\n");
            // The root namespace and assembly name match the namespace MontaTO writes and the
            // fixed identifier used by btnGerarTOs_Click.
            codigo.Append("    <RootNamespace>Altavex.Pxc.Pxcbtoxn</RootNamespace>\n");
            codigo.Append("    <AssemblyName>Pxcbtoxn</AssemblyName>\n");
            codigo.Append("    <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            codigo.Append("    <DebugSymbols>true</DebugSymbols>\n");
            codigo.Append("    <DebugType>full</DebugType>\n");
            codigo.Append("    <Optimize>false</Optimize>\n");
            // The output and documentation paths are relative to the project folder, so where the
            // build lands depends on where the destination folder sits.
            codigo.Append("    <OutputPath>..\\..\\..\\Soft\\Pxc\\bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("    <DocumentationFile>..\\..\\..\\Soft\\Pxc\\bin\\Pxcbtoxn.xml</DocumentationFile>\n");
            // With TreatWarningsAsErrors and a DocumentationFile, a public member without an XML
            // comment would break the build. MontaTO writes summaries for the class, the
            // properties and PopularRetorno.
            codigo.Append("    <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\n");
            codigo.Append("    <TreatWarningsAsErrors>true</TreatWarningsAsErrors>\n");
            // NoWarn 0618 silences CS0618, the warning for using members marked Obsolete, so it
            // does not become an error under TreatWarningsAsErrors.
            codigo.Append("    <NoWarn>0618</NoWarn>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            codigo.Append("    <DebugType>pdbonly</DebugType>\n");
            codigo.Append("    <Optimize>true</Optimize>\n");
            codigo.Append("    <OutputPath>bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("    <DocumentationFile>bin\\Pxcbtoxn.xml</DocumentationFile>\n");
            codigo.Append("    <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\n");
            codigo.Append("    <TreatWarningsAsErrors>true</TreatWarningsAsErrors>\n");
            codigo.Append("    <NoWarn>0618</NoWarn>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            codigo.Append("    <Reference Include=\"Pxcoiexn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <HintPath>..\\..\\..\\Soft\\Pxc\\bin\\Pxcoiexn.dll</HintPath>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System.Xml\" />\n");
            codigo.Append("    <Reference Include=\"System.Data\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // Each Compile item must match the file btnGerarTOs_Click writes, "pgm\Pxcbtoxn_TO"
            // plus table plus ".cs", so both use item.Text from the list view.
            foreach (var nomeTabela in tabelas)
            {
                codigo.Append("    <Compile Include=\"pgm\\Pxcbtoxn_TO");
                codigo.Append(nomeTabela);
                codigo.Append(".cs\" />\n");
            }
            codigo.Append("    <Compile Include=\"pgm\\Pxcbtoxn_AssemblyInfo.cs\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup />\n");
            codigo.Append("  <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />\n");
            codigo.Append("  <Target Name=\"BeforeBuild\" />\n");
            codigo.Append("  <Target Name=\"AfterBuild\" />\n");
            codigo.Append("</Project>\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta o csproj da solução do testador
        /// </summary>
        /// <returns></returns>
        private string MontaProjectTestador(string identificador, string tabela)
        {
            // Builds the test project. Its RootNamespace and AssemblyName both end in "_Testa"
            // plus table plus ".Teste", matching MontaTeste's namespace and the assembly title
            // from GeraTeste.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
            codigo.Append("<Project ToolsVersion=\"12.0\" DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n");
            codigo.Append("  <Import Project=\"$(MSBuildExtensionsPath)\\$(MSBuildToolsVersion)\\Microsoft.Common.props\" Condition=\"Exists('$(MSBuildExtensionsPath)\\$(MSBuildToolsVersion)\\Microsoft.Common.props')\" />\n");
            codigo.Append("  <PropertyGroup>\n");
            codigo.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            codigo.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            codigo.Append("    <OutputType>Library</OutputType>\n");
            codigo.Append("    <AppDesignerFolder>Properties</AppDesignerFolder>\n");
            codigo.Append("    <RootNamespace>Altavex.Pxc.Pxcu");
            codigo.Append(identificador);
            codigo.Append("xn_Testa");
            codigo.Append(tabela);
            codigo.Append(".Teste</RootNamespace>\n");
            codigo.Append("    <AssemblyName>Pxcu");
            codigo.Append(identificador);
            codigo.Append("xn_Testa");
            codigo.Append(tabela);
            codigo.Append(".Teste</AssemblyName>\n");
            // This project targets framework v4.5, while the BD, RN, screen and TO projects target
            // v4.0.
            codigo.Append("    <TargetFrameworkVersion>v4.5</TargetFrameworkVersion>\n");
            codigo.Append("    <FileAlignment>512</FileAlignment>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            codigo.Append("    <DebugSymbols>true</DebugSymbols>\n");
            codigo.Append("    <DebugType>full</DebugType>\n");
            codigo.Append("    <Optimize>false</Optimize>\n");
            codigo.Append("    <OutputPath>..\\..\\soft\\pxc\\bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            codigo.Append("    <DebugType>pdbonly</DebugType>\n");
            codigo.Append("    <Optimize>true</Optimize>\n");
            codigo.Append("    <OutputPath>bin\\Release\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // The references use fixed absolute HintPaths, so the test project only resolves them
            // on a machine with that folder layout.
            codigo.Append("    <Reference Include=\"nunit.framework, Version=3.6.0.0, Culture=neutral, PublicKeyToken=2638cd05610744eb, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <HintPath>c:\\altavex\\Bin\\nunit.framework.dll</HintPath>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"Pxcbtoxn\">\n");
            codigo.Append("      <HintPath>c:\\Soft\\pxc\\bin\\Pxcbtoxn.dll</HintPath>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"Pxcoiexn\">\n");
            codigo.Append("      <HintPath>c:\\Soft\\pxc\\bin\\Pxcoiexn.dll</HintPath>\n");
            codigo.Append("    </Reference>\n");
            // References only the RN assembly "Pxcs" plus identifier plus "xn", not the BD
            // assembly. The tests reach the data layer through RN{Tabela}.
            codigo.Append("    <Reference Include=\"Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn\">\n");
            codigo.Append("      <HintPath>c:\\Soft\\pxc\\bin\\Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn.dll</HintPath>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System\" />\n");
            codigo.Append("    <Reference Include=\"System.Core\" />\n");
            codigo.Append("    <Reference Include=\"System.Xml.Linq\" />\n");
            codigo.Append("    <Reference Include=\"System.Data.DataSetExtensions\" />\n");
            codigo.Append("    <Reference Include=\"Microsoft.CSharp\" />\n");
            codigo.Append("    <Reference Include=\"System.Data\" />\n");
            codigo.Append("    <Reference Include=\"System.Xml\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // The two Compile items match the assembly-info and test file names GeraTeste writes.
            codigo.Append("    <Compile Include=\"pgm\\Pxcu");
            codigo.Append(identificador);
            codigo.Append("xn_AssemblyInfo.cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcu");
            codigo.Append(identificador);
            codigo.Append("xn_Testa");
            codigo.Append(tabela);
            codigo.Append(".cs\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            codigo.Append("    <Folder Include=\"Properties\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <Import Project=\"$(MSBuildToolsPath)\\Microsoft.CSharp.targets\" />\n");
            // Emitted as an XML comment, so the BeforeBuild and AfterBuild targets are inactive in
            // the generated project.
            codigo.Append("  <!-- To modify your build process, add your task inside one of the targets below and uncomment it.\n");
            codigo.Append("       Other similar extension points exist, see Microsoft.Common.targets.\n");
            codigo.Append("  <Target Name=\"BeforeBuild\">\n");
            codigo.Append("  </Target>\n");
            codigo.Append("  <Target Name=\"AfterBuild\">\n");
            codigo.Append("  </Target>\n");
            codigo.Append("  -->\n");
            codigo.Append("</Project>\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta o csproj da solução da tela de teste
        /// </summary>
        /// <param name="identificador">Identificador da assembly</param>
        /// <param name="tabela">Tabela a qual a solução se refere</param>
        /// <returns></returns>
        private string MontaProjectTela(string identificador, string tabela)
        {
            // Builds the console project for the test screen, with the Tela, Program and
            // AssemblyInfo files GeraTela writes.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" ToolsVersion=\"12.0\">\n");
            codigo.Append("  <PropertyGroup>\n");
            codigo.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            codigo.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            codigo.Append("    <ProductVersion>8.0.50727</ProductVersion>\n");
            codigo.Append("    <SchemaVersion>2.0</SchemaVersion>\n");
            // OutputType Exe, because MontaProgramTela supplies a Main method.
            codigo.Append("    <OutputType>Exe</OutputType>\n");
            codigo.Append("    <AppDesignerFolder>Properties</AppDesignerFolder>\n");
            codigo.Append("    <RootNamespace>Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn</RootNamespace>\n");
            // The AssemblyName includes the table, for example "Pxcwabxn_Cliente", so screens for
            // several tables under one identifier build to different files.
            codigo.Append("    <AssemblyName>Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn_");
            codigo.Append(tabela);
            codigo.Append("</AssemblyName>\n");
            codigo.Append("    <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            codigo.Append("    <DebugSymbols>true</DebugSymbols>\n");
            codigo.Append("    <DebugType>full</DebugType>\n");
            codigo.Append("    <Optimize>false</Optimize>\n");
            codigo.Append("    <OutputPath>..\\..\\soft\\pxc\\bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            codigo.Append("    <DebugType>pdbonly</DebugType>\n");
            codigo.Append("    <Optimize>true</Optimize>\n");
            codigo.Append("    <OutputPath>bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // These references have no HintPath, so they resolve only from the reference paths
            // available at build time.
            codigo.Append("    <Reference Include=\"Pxcbtoxn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"Pxcoiexn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System\" />\n");
            codigo.Append("    <Reference Include=\"System.Xml\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // These Compile items must keep matching the file names in GeraTela.
            codigo.Append("    <Compile Include=\"pgm\\Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn_Tela");
            codigo.Append(tabela);
            codigo.Append(".cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn_Program.cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn_AssemblyInfo.cs\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            codigo.Append("    <Folder Include=\"Properties\\\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />\n");
            codigo.Append("</Project>\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta o program.cs da tela de teste
        /// </summary>
        /// <param name="identificador">Identificador da tela</param>
        /// <returns></returns>
        private string MontaProgramTela(string identificador)
        {
            // Builds the entry point of the screen project. It creates MinhaTela for a fixed
            // database path and runs its menu.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("using System;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.Interface;\n");
            codigo.Append("\n");
            codigo.Append("namespace Altavex.Pxc.Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn\n");
            codigo.Append("{\n");
            codigo.Append("    class Program\n");
            codigo.Append("    {\n");
            codigo.Append("        static void Main(string[] args)\n");
            codigo.Append("        {\n");
            // Sets the console buffer width to 150 columns before the screen draws its lists.
            codigo.Append("            Console.BufferWidth = 150;\n");
            // The using block disposes MinhaTela when Executar returns. The screen's database path
            // is a literal, independent of the database this form opened.
            codigo.Append("            using (MinhaTela minhaTela = new MinhaTela(@\"C:\\soft\\pxc\\data\\Pxcz01da.mdb\"))\n");
            codigo.Append("            {\n");
            codigo.Append("                minhaTela.Executar();\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta a tela de teste da RN
        /// </summary>
        /// <param name="identificador">Identificador da tela</param>
        /// <param name="tabela">Tabela para controle da tela</param>
        /// <param name="campospk">Campos de chave primária da tabela</param>
        /// <param name="tipos">Tipos dos campos da tabela</param>
        /// <param name="campos">Campos da tabela</param>
        /// <param name="nomeCampos">Nomes dos campos padrão</param>
        /// <returns></returns>
        private string MontaMenuTela(string identificador, string nomeTabela,
            List<string> campospk, List<OleDbType> tipos, List<string> campos, List<string> camposNotNull, List<string> nomeCampos)
        {
            // Builds the console screen MinhaTela, with a menu for Listar, Incluir, Alterar and
            // Excluir on top of RN{Tabela}, plus an ImprimeLista helper that turns TOs into table
            // rows.
            StringBuilder codigo = new StringBuilder();
            // nomeTO is set while the Incluir section is written and then reused by the
            // ImprimeLista and Alterar sections. Those sections must therefore come after that
            // assignment.
            string nomeTO = String.Empty;
            codigo.Append("using System;\n");
            codigo.Append("using System.Collections.Generic;\n");
            codigo.Append("using System.Text;\n");
            codigo.Append("using Altavex.Pxc.Pxcbtoxn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.Interface;\n");
            codigo.Append("using Altavex.Pxc.Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn;\n");
            codigo.Append("using Altavex.Pxc.Pxcoiexn.BD;\n");
            codigo.Append("\n");
            codigo.Append("namespace Altavex.Pxc.Pxcw");
            codigo.Append(identificador);
            codigo.Append("xn\n");
            codigo.Append("{\n");
            codigo.Append("    class MinhaTela : AplicacaoTela\n");
            codigo.Append("    {\n");
            //construtor padrão
            codigo.Append("        public MinhaTela(String caminho)\n");
            codigo.Append("            : base(caminho)\n");
            codigo.Append("        { }\n");

            codigo.Append("\n");
            codigo.Append("        public void Executar()\n");
            codigo.Append("        {\n");
            codigo.Append("            //...\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                //...\n");
            // The menu maps keys 1 to 4 to the handlers generated below and 0 to "Sair" with a
            // null handler. The boolean arguments are passed to ItemMenu as written.
            codigo.Append("                Menu menu = new Menu(\n");
            codigo.Append("                new ItemMenu[] {\n");
            codigo.Append("                        new ItemMenu(new KeyValuePair<int,string>(1, \"Listar\"), Listar, false, true),\n");
            codigo.Append("                        new ItemMenu(new KeyValuePair<int,string>(2, \"Incluir\"), Incluir, false),\n");
            codigo.Append("                        new ItemMenu(new KeyValuePair<int,string>(3, \"Alterar\"), Alterar, false),\n");
            codigo.Append("                        new ItemMenu(new KeyValuePair<int,string>(4, \"Excluir\"), Excluir, false, true),\n");
            codigo.Append("                        new ItemMenu(new KeyValuePair<int,string>(0, \"Sair\"), null, true)\n");
            codigo.Append("                        }, null);\n");
            codigo.Append("                Console.ForegroundColor = ConsoleColor.White;\n");
            // The table name is passed as the title given to Tela.ControlaMenu.
            codigo.Append("                Tela.ControlaMenu(\"");
            codigo.Append(nomeTabela);
            codigo.Append("\", menu);\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            // An exception escaping the menu is printed, and the screen then waits for a key.
            codigo.Append("                Console.Write(\"Erro {0}\\nTecle algo...\", e.Message);\n");
            codigo.Append("                Console.ReadKey();\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            //incluir
            codigo.Append("        void Incluir(object obj)\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                RN");
            codigo.Append(nomeTabela);
            codigo.Append(" rn");
            codigo.Append(nomeTabela);
            codigo.Append(" = this.Infra.InstanciarRN<RN");
            codigo.Append(nomeTabela);
            codigo.Append(">();\n");
            codigo.Append("                TO");
            codigo.Append(nomeTabela);
            // Fixes the TO variable name, for example "toCliente". The foreach in ImprimeLista and
            // the new TO in Alterar use this same name.
            nomeTO = "to" + nomeTabela;
            codigo.Append(" ");
            codigo.Append(nomeTO);
            codigo.Append(" = new TO");
            codigo.Append(nomeTabela);
            codigo.Append("();\n");
            codigo.Append("                //TODO: ler campos da tabela\n");
            // Each prompt reads a value with Tela.Ler<T>, where T is the DevolveTipo name. The
            // prompt text uses the lower-case column name, for example "num_cartao".
            for (int i = 0; i < campos.Count; i++)
            {
                codigo.Append("                ");
                codigo.Append(nomeTO);
                codigo.Append(".");
                codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                codigo.Append(nomeCampos[i].Substring(1));
                codigo.Append(" = Tela.Ler<");
                codigo.Append(DevolveTipo(tipos[i]));
                codigo.Append(">(\"Informe o conteúdo para ");
                codigo.Append(campos[i].ToLower());
                codigo.Append(": \");\n");
            }
            codigo.Append("                Retorno<Int32> retIncluir = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Incluir(to");
            codigo.Append(nomeTabela);
            codigo.Append(");\n");
            codigo.Append("                if (!retIncluir.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    Console.WriteLine(\"Erro na inclusão: {0}\", retIncluir.Mensagem);\n");
            codigo.Append("                }\n");
            codigo.Append("                else\n");
            codigo.Append("                {\n");
            codigo.Append("                    Console.WriteLine(retIncluir.Mensagem.ToString());\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                Console.Write(\"Erro {0}\", e.Message);\n");
            codigo.Append("                Console.ReadKey();\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            //Listar
            codigo.Append("        void Listar(object obj)\n");
            codigo.Append("        {\n");
            codigo.Append("            RN");
            codigo.Append(nomeTabela);
            codigo.Append(" rn");
            codigo.Append(nomeTabela);
            codigo.Append(" = this.Infra.InstanciarRN<RN");
            codigo.Append(nomeTabela);
            codigo.Append(">();\n");
            codigo.Append("            TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro = new TO");
            codigo.Append(nomeTabela);
            codigo.Append("();\n");
            codigo.Append("            //TODO: incluir os campos de filtro para listagem\n");

            codigo.Append("            Retorno<List<TO");
            codigo.Append(nomeTabela);
            codigo.Append(">> retListar = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Listar(to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro);\n");
            codigo.Append("            if (!retListar.Ok)\n");
            codigo.Append("            {\n");
            codigo.Append("                Console.WriteLine(retListar.Mensagem);\n");
            codigo.Append("                return;\n");
            codigo.Append("            }\n");
            // Passes true for pagination, which ImprimeLista turns into pages of 20 rows.
            codigo.Append("            ImprimeLista(\"Lista\\n\", retListar.Dados, true);\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            //Imprimir Lista
            codigo.Append("        TO");
            codigo.Append(nomeTabela);
            codigo.Append(" ImprimeLista(String titulo, List<TO");
            codigo.Append(nomeTabela);
            codigo.Append("> lista");
            codigo.Append(nomeTabela);
            codigo.Append("s, Boolean paginacao)\n");
            codigo.Append("        {\n");
            codigo.Append("            Int32 itemSelecionado = -1;\n");
            codigo.Append("            Formatador formatador = new Formatador();\n");
            codigo.Append("\n");
            codigo.Append("            //TODO: incluir os campos do cabeçalho da lista\n");
            // The header array has exactly one slot per column, and the row loop below adds one
            // cell per column in the same order, so headers and cells line up.
            codigo.Append("            CabecalhoLista[] cabecalho = new CabecalhoLista[");
            codigo.Append(campos.Count);
            codigo.Append("];\n");
            for (int i = 0; i < campos.Count; i++)
            {
                codigo.Append("            cabecalho[");
                codigo.Append(i);
                codigo.Append("] = new CabecalhoLista(\"");
                // Header text is the camel-case name in upper case, for example "NUMCARTAO",
                // without the underscore of the column name.
                codigo.Append(nomeCampos[i].ToUpper());
                codigo.Append("\");\n");
            }
            codigo.Append("            List<LinhaLista> registros = new List<LinhaLista>();\n");
            codigo.Append("            foreach (TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append(" in lista");
            codigo.Append(nomeTabela);
            codigo.Append("s)\n");
            codigo.Append("            {\n");
            codigo.Append("                LinhaLista linha = new LinhaLista();\n");
            //lógica para pegar os campos a serem listados
            for (int i = 0; i < campos.Count; i++)
            {
                // Membership is tested against camposNotNull, which also contains every key
                // column, so key cells skip the TemConteudo check too.
                if (!camposNotNull.Exists(nomeCampo => nomeCampo == campos[i]))
                {
                    codigo.Append("                if (!");
                    codigo.Append(nomeTO);
                    codigo.Append(".");
                    codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                    codigo.Append(nomeCampos[i].Substring(1));
                    codigo.Append(".TemConteudo)\n");
                    codigo.Append("                {\n");
                    codigo.Append("                    linha.Celulas.Add(String.Empty);\n");
                    codigo.Append("                }\n");
                    codigo.Append("                else\n");
                    codigo.Append("                {\n");
                    codigo.Append("                    linha.Celulas.Add(");
                    codigo.Append(nomeTO);
                    codigo.Append(".");
                    codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                    codigo.Append(nomeCampos[i].Substring(1));
                    codigo.Append(".ToString());\n");
                    codigo.Append("                }\n");
                }
                else
                {
                    codigo.Append("                linha.Celulas.Add(");
                    codigo.Append(nomeTO);
                    codigo.Append(".");
                    codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                    codigo.Append(nomeCampos[i].Substring(1));
                    codigo.Append(".ToString());\n");
                }
            }
            codigo.Append("                registros.Add(linha);\n");
            codigo.Append("            }\n");
            codigo.Append("            if (paginacao)\n");
            codigo.Append("            {\n");
            // With pagination, 20 is passed as the page size. Without it, the three-argument
            // overload is used.
            codigo.Append("                itemSelecionado = Tela.ImprimeLista(titulo, cabecalho, registros, 20);\n");
            codigo.Append("            }\n");
            codigo.Append("            else\n");
            codigo.Append("            {\n");
            codigo.Append("                itemSelecionado = Tela.ImprimeLista(titulo, cabecalho, registros);\n");
            codigo.Append("            }\n");
            // A non-negative index is mapped back into the list that was shown. A negative result
            // means nothing was picked, and null is returned.
            codigo.Append("            if (itemSelecionado >= 0)\n");
            codigo.Append("            {\n");
            codigo.Append("                return lista");
            codigo.Append(nomeTabela);
            codigo.Append("s[itemSelecionado];\n");
            codigo.Append("            }\n");
            codigo.Append("            return null;\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            //Alterar
            codigo.Append("        void Alterar(object obj)\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                RN");
            codigo.Append(nomeTabela);
            codigo.Append(" rn");
            codigo.Append(nomeTabela);
            codigo.Append(" = this.Infra.InstanciarRN<RN");
            codigo.Append(nomeTabela);
            codigo.Append(">();\n");
            codigo.Append("                TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro = new TO");
            codigo.Append(nomeTabela);
            codigo.Append("();\n");
            codigo.Append("                //TODO: incluir os campos de filtro para a listagem\n");

            codigo.Append("                Retorno<List<TO");
            codigo.Append(nomeTabela);
            codigo.Append(">> retListar = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Listar(to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro);\n");
            codigo.Append("                if (!retListar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    Console.WriteLine(retListar.Mensagem);\n");
            codigo.Append("                    return;\n");
            codigo.Append("                }\n");
            codigo.Append("\n");
            codigo.Append("                TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append("Selecionado = ImprimeLista(\"Selecione um item da lista e tecle ENTER para alterar\", retListar.Dados, true);\n");
            codigo.Append("                if (to");
            codigo.Append(nomeTabela);
            codigo.Append("Selecionado != null)\n");
            codigo.Append("                {\n");
            codigo.Append("                    TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append(" = new TO");
            codigo.Append(nomeTabela);
            codigo.Append("();\n");
            codigo.Append("                    //popula os campos da PK\n");
            // Key properties are copied from the selected TO rather than typed in, so the UPDATE
            // filter targets the row that was picked.
            for (int i = 0; i < campospk.Count; i++)
            {
                codigo.Append("                    ");
                codigo.Append(nomeTO);
                codigo.Append(".");
                string temp = NomeCampo(campospk[i]);
                codigo.Append(temp[0].ToString().ToUpper());
                codigo.Append(temp.Substring(1));
                codigo.Append(" = to");
                codigo.Append(nomeTabela);
                codigo.Append("Selecionado.");
                codigo.Append(temp[0].ToString().ToUpper());
                codigo.Append(temp.Substring(1));
                codigo.Append(";\n");
            }
            codigo.Append("                    //TODO: ler os campos que serão alterados na tabela\n");
            // Skips key columns, so the user cannot change key values here; only non-key fields
            // are prompted for and sent to the RN.
            for (int i = 0; i < campos.Count; i++)
            {
                if (campospk.Exists(nomeCampo => nomeCampo == campos[i]))
                    continue;
                codigo.Append("                    ");
                codigo.Append(nomeTO);
                codigo.Append(".");
                codigo.Append(nomeCampos[i][0].ToString().ToUpper());
                codigo.Append(nomeCampos[i].Substring(1));
                codigo.Append(" = Tela.Ler<");
                codigo.Append(DevolveTipo(tipos[i]));
                codigo.Append(">(\"Informe o conteúdo para ");
                codigo.Append(campos[i].ToLower());
                codigo.Append(": \");\n");
            }
            codigo.Append("                    Retorno<Int32> retAlterar = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Alterar(to");
            codigo.Append(nomeTabela);
            codigo.Append(");\n");
            codigo.Append("                    if (!retAlterar.Ok)\n");
            codigo.Append("                    {\n");
            codigo.Append("                        Console.WriteLine(\"Erro na alteração: {0}\", retAlterar.Mensagem);\n");
            codigo.Append("                    }\n");
            codigo.Append("                    else\n");
            codigo.Append("                    {\n");
            codigo.Append("                        Console.WriteLine(retAlterar.Mensagem.ToString());\n");
            codigo.Append("                    }\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                Console.Write(\"Erro {0}\", e.Message);\n");
            codigo.Append("                Console.ReadKey();\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("\n");
            //Excluir
            codigo.Append("        void Excluir(object obj)\n");
            codigo.Append("        {\n");
            codigo.Append("            try\n");
            codigo.Append("            {\n");
            codigo.Append("                RN");
            codigo.Append(nomeTabela);
            codigo.Append(" rn");
            codigo.Append(nomeTabela);
            codigo.Append(" = this.Infra.InstanciarRN<RN");
            codigo.Append(nomeTabela);
            codigo.Append(">();\n");
            codigo.Append("                TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro = new TO");
            codigo.Append(nomeTabela);
            codigo.Append("();\n");
            codigo.Append("                //TODO: incluir os campos de filtro para listagem\n");

            codigo.Append("                Retorno<List<TO");
            codigo.Append(nomeTabela);
            codigo.Append(">> retListar = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Listar(to");
            codigo.Append(nomeTabela);
            codigo.Append("Filtro);\n");
            codigo.Append("                if (!retListar.Ok)\n");
            codigo.Append("                {\n");
            codigo.Append("                    Console.WriteLine(retListar.Mensagem);\n");
            codigo.Append("                    return;\n");
            codigo.Append("                }\n");
            codigo.Append("                TO");
            codigo.Append(nomeTabela);
            codigo.Append(" to");
            codigo.Append(nomeTabela);
            codigo.Append("Selecionado = ImprimeLista(\"Selecione um item da lista e tecle ENTER para excluir\", retListar.Dados, true);\n");
            codigo.Append("                if (to");
            codigo.Append(nomeTabela);
            codigo.Append("Selecionado != null)\n");
            codigo.Append("                {\n");
            // Deletion happens only after Tela.Confirma returns true. The confirmation text uses
            // the lower-case table name.
            codigo.Append("                    if (Tela.Confirma(\"Confirma a exclusão do ");
            codigo.Append(nomeTabela.ToLower());
            codigo.Append("?\"))\n");
            codigo.Append("                    {\n");
            codigo.Append("                        Retorno<Int32> retExcluir = rn");
            codigo.Append(nomeTabela);
            codigo.Append(".Excluir(to");
            codigo.Append(nomeTabela);
            codigo.Append("Selecionado);\n");
            codigo.Append("                        if (!retExcluir.Ok)\n");
            codigo.Append("                        {\n");
            codigo.Append("                            Console.WriteLine(\"Erro na exclusão: {0}\", retExcluir.Mensagem);\n");
            codigo.Append("                        }\n");
            codigo.Append("                        else\n");
            codigo.Append("                        {\n");
            codigo.Append("                            Console.WriteLine(retExcluir.Mensagem.ToString());\n");
            codigo.Append("                        }\n");
            // Waits for a key after a deletion attempt so the result stays on screen.
            codigo.Append("                        Console.ReadKey();\n");
            codigo.Append("                    }\n");
            codigo.Append("                }\n");
            codigo.Append("            }\n");
            codigo.Append("            catch (Exception e)\n");
            codigo.Append("            {\n");
            codigo.Append("                Console.Write(\"Erro {0}\", e.Message);\n");
            codigo.Append("                Console.ReadKey();\n");
            codigo.Append("            }\n");
            codigo.Append("        }\n");
            codigo.Append("    }\n");
            codigo.Append("}\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta o csproj da solução das RNs
        /// </summary>
        /// <param name="identificador">Identificador da tela</param>
        /// <param name="tabela">Tabela para controle da tela</param>
        /// <returns></returns>
        private string MontaProjectRN(string identificador, string tabela)
        {
            // Builds the RN library project. It compiles the RN class, the assembly info and the
            // message class GeraRN writes, and references the BD assembly of the same identifier.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" ToolsVersion=\"12.0\">\n");
            codigo.Append("  <PropertyGroup>\n");
            codigo.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            codigo.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            codigo.Append("    <ProductVersion>8.0.50727</ProductVersion>\n");
            codigo.Append("    <SchemaVersion>2.0</SchemaVersion>\n");
            codigo.Append("    <OutputType>Library</OutputType>\n");
            codigo.Append("    <AppDesignerFolder>Properties</AppDesignerFolder>\n");
            codigo.Append("    <RootNamespace>Altavex.Pxc.Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn</RootNamespace>\n");
            codigo.Append("    <AssemblyName>Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn</AssemblyName>\n");
            codigo.Append("    <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            codigo.Append("    <DebugSymbols>true</DebugSymbols>\n");
            codigo.Append("    <DebugType>full</DebugType>\n");
            codigo.Append("    <Optimize>false</Optimize>\n");
            codigo.Append("    <OutputPath>..\\..\\..\\soft\\pxc\\bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            // TreatWarningsAsErrors appears only in the Debug group of this project, unlike the BD
            // and TO projects, which set it for both configurations.
            codigo.Append("    <TreatWarningsAsErrors>true</TreatWarningsAsErrors>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            codigo.Append("    <DebugType>pdbonly</DebugType>\n");
            codigo.Append("    <Optimize>true</Optimize>\n");
            codigo.Append("    <OutputPath>bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            codigo.Append("    <Reference Include=\"Pxcbtoxn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"Pxcoiexn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            // References "Pxcq" plus identifier plus "xn", the BD assembly name from
            // MontaProjectBD, which is what the RN's using of the BD namespace needs.
            codigo.Append("    <Reference Include=\"Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System\" />\n");
            codigo.Append("    <Reference Include=\"System.Xml\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // These three Compile items must keep matching the file names GeraRN writes.
            codigo.Append("    <Compile Include=\"pgm\\Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn_");
            codigo.Append(tabela);
            codigo.Append(".cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn_AssemblyInfo.cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcs");
            codigo.Append(identificador);
            codigo.Append("xn_Mensagem");
            codigo.Append(tabela);
            codigo.Append(".cs\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            codigo.Append("    <Folder Include=\"Properties\\\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />\n");
            codigo.Append("</Project>\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Monta o csproj da solução dos BDs
        /// </summary>
        /// <param name="identificador">Identificador do BD</param>
        /// <param name="tabela">Tabela para controle do BD</param>
        /// <returns></returns>
        private string MontaProjectBD(string identificador, string tabela)
        {
            // Builds the BD library project, with XML documentation output and warnings treated as
            // errors in both configurations.
            StringBuilder codigo = new StringBuilder();
            codigo.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" ToolsVersion=\"12.0\">\n");
            codigo.Append("  <PropertyGroup>\n");
            codigo.Append("    <Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            codigo.Append("    <Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            codigo.Append("    <ProductVersion>8.0.50727</ProductVersion>\n");
            codigo.Append("    <SchemaVersion>2.0</SchemaVersion>\n");
            codigo.Append("    <OutputType>Library</OutputType>\n");
            codigo.Append("    <RootNamespace>Altavex.Pxc.Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn</RootNamespace>\n");
            codigo.Append("    <AssemblyName>Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn</AssemblyName>\n");
            codigo.Append("    <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            codigo.Append("    <DebugSymbols>true</DebugSymbols>\n");
            codigo.Append("    <DebugType>full</DebugType>\n");
            codigo.Append("    <Optimize>false</Optimize>\n");
            codigo.Append("    <OutputPath>..\\..\\..\\Soft\\Pxc\\bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            // The documentation file name follows the assembly name, for example "Pxcqabxn.xml".
            // Together with TreatWarningsAsErrors, a missing XML comment on a public member breaks
            // the build; MontaBD writes summaries for the class and its public methods.
            codigo.Append("    <DocumentationFile>..\\..\\..\\Soft\\Pxc\\bin\\Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn.xml</DocumentationFile>\n");
            codigo.Append("    <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\n");
            codigo.Append("    <TreatWarningsAsErrors>true</TreatWarningsAsErrors>\n");
            codigo.Append("    <NoWarn>0618</NoWarn>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            codigo.Append("    <DebugType>pdbonly</DebugType>\n");
            codigo.Append("    <Optimize>true</Optimize>\n");
            codigo.Append("    <OutputPath>bin\\</OutputPath>\n");
            codigo.Append("    <DefineConstants>TRACE</DefineConstants>\n");
            codigo.Append("    <ErrorReport>prompt</ErrorReport>\n");
            codigo.Append("    <WarningLevel>4</WarningLevel>\n");
            codigo.Append("    <DocumentationFile>bin\\Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn.xml</DocumentationFile>\n");
            codigo.Append("    <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\n");
            codigo.Append("    <TreatWarningsAsErrors>true</TreatWarningsAsErrors>\n");
            codigo.Append("    <NoWarn>0618</NoWarn>\n");
            codigo.Append("  </PropertyGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // References the base library and the TO assembly, which holds TO{Tabela}, both
            // through relative HintPaths.
            codigo.Append("    <Reference Include=\"Pxcoiexn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <HintPath>..\\..\\..\\Soft\\Pxc\\bin\\Pxcoiexn.dll</HintPath>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System\" />\n");
            codigo.Append("    <Reference Include=\"System.Xml\" />\n");
            codigo.Append("    <Reference Include=\"Pxcbtoxn, Version=1.0.0.0, Culture=neutral, processorArchitecture=MSIL\">\n");
            codigo.Append("      <SpecificVersion>False</SpecificVersion>\n");
            codigo.Append("      <HintPath>..\\..\\..\\Soft\\Pxc\\bin\\Pxcbtoxn.dll</HintPath>\n");
            codigo.Append("      <Private>False</Private>\n");
            codigo.Append("    </Reference>\n");
            codigo.Append("    <Reference Include=\"System.Data\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup>\n");
            // The Compile items match GeraBD's two source files.
            codigo.Append("    <Compile Include=\"pgm\\Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn_AssemblyInfo.cs\" />\n");
            codigo.Append("    <Compile Include=\"pgm\\Pxcq");
            codigo.Append(identificador);
            codigo.Append("xn_");
            codigo.Append(tabela);
            codigo.Append(".cs\" />\n");
            codigo.Append("  </ItemGroup>\n");
            codigo.Append("  <ItemGroup />\n");
            codigo.Append("  <Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />\n");
            codigo.Append("  <Target Name=\"BeforeBuild\" />\n");
            codigo.Append("  <Target Name=\"AfterBuild\" />\n");
            codigo.Append("</Project>\n");
            return codigo.ToString();
        }

        /// <summary>
        /// Gera os arquivos do componente de TO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGerarTOs_Click(object sender, EventArgs e)
        {
            // These lists are reassigned for every table by DevolveCampos, whose out parameters
            // always create new lists, so nothing carries over from one table to the next.
            List<string> campospk = new List<string>();
            List<string> camposNotNull = new List<string>();
            List<string> campos = new List<string>();
            List<string> nomeCampos = new List<string>();
            List<OleDbType> tipos = new List<OleDbType>();
            // The fixed identifier is the folder name, the file prefix, the project file name and
            // the assembly title of the TO library. It matches the namespace MontaTO writes.
            string identificador = "Pxcbtoxn";
            List<string> tabelas = new List<string>();
            string destino = this.txtCaminhoTO.Text;
            // Unlike the component writers, this handler does not create the destination folder
            // itself. It stops with a message and moves focus back to the text box.
            if (!Directory.Exists(destino))
            {
                MessageBox.Show("Caminho de destino não encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtCaminhoTO.Focus();
                return;
            }
            string codigo;
            // Adds the trailing backslash so the concatenated paths below stay valid.
            if (!destino.EndsWith("\\"))
                destino += "\\";
            if (!Directory.Exists(destino + identificador))
                Directory.CreateDirectory(destino + identificador);
            if (!Directory.Exists(destino + identificador + "\\pgm"))
                Directory.CreateDirectory(destino + identificador + "\\pgm");
            //gera a lista de TOs, para montar o XML de projeto
            foreach (ListViewItem item in lvwTabela.Items)
            {
                tabelas.Add(item.Text);
            }
            //primeiro gera o XML
            string arquivo = destino + identificador + "\\" + identificador + ".csproj";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaProjectTO(tabelas));
                sw.Close();
            }
            //e a guid do assemblyinfo
            arquivo = destino + identificador + "\\pgm\\" + identificador + "_AssemblyInfo.cs";
            using (StreamWriter sw = new StreamWriter(arquivo, false))
            {
                sw.Write(this.MontaAssembly(identificador));
                sw.Close();
            }
            //agora monta os TOs
            foreach (ListViewItem item in lvwTabela.Items)
            {
                string tabela = item.Text;
                DevolveCampos(tabela, out campospk, out camposNotNull, out campos, out tipos, out nomeCampos);
                codigo = this.MontaTO(tabela, campospk, tipos, campos, nomeCampos);
                arquivo = destino + identificador + "\\pgm\\" + identificador + "_TO" + tabela + ".cs";
                using (StreamWriter sw = new StreamWriter(arquivo, false))
                {
                    sw.Write(codigo);
                    sw.Close();
                }
            }
            MessageBox.Show("TOs geradas com sucesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Devolve os campos de uma tabela
        /// </summary>
        /// <param name="nomeTabela">Nome da tabela</param>
        /// <param name="campospk">Lista com campos de chave primária</param>
        /// <param name="camposNotNull">Lista com os campos que não podem ser nulos</param>
        /// <param name="campos">Lista dos campos da tabela</param>
        /// <param name="tipos">Lista com os tipos para cada campo da tabela</param>
        /// <param name="nomeCampos">Lista com os nomes dos campos</param>
        private void DevolveCampos(string nomeTabela, out List<string> campospk, out List<string> camposNotNull, out List<string> campos, out List<OleDbType> tipos, out List<string> nomeCampos)
        {
            // Every out list starts empty, so the caller always receives new lists. campos, tipos
            // and nomeCampos end up index-aligned: element i of each describes the same column.
            campospk = new List<string>();
            campos = new List<string>();
            camposNotNull = new List<string>();
            tipos = new List<OleDbType>();
            nomeCampos = new List<string>();
            // The restriction array is catalog, schema and table name; the null entries mean any
            // catalog and any schema.
            DataTable tabela = conexao.GetSchema("Columns", new string[] { null, null, nomeTabela });
            // Column positions are looked up by name in the returned schema table instead of being
            // assumed.
            int i = tabela.Columns["COLUMN_NAME"].Ordinal,
                j = tabela.Columns["DATA_TYPE"].Ordinal,
                k = tabela.Columns["IS_NULLABLE"].Ordinal;
            foreach (DataRow item in tabela.Rows)
            {
                string campo = item[i].ToString();
                // Normalizes names to an initial capital plus lower case, for example "NUM_CARTAO"
                // to "Num_cartao", the same rule the key loop uses, so later exact comparisons
                // between the lists match. An empty column name would make campo[0] throw.
                campo = campo[0].ToString().ToUpper() + campo.Substring(1).ToLower();
                // Columns whose IS_NULLABLE is false go to camposNotNull. The cast requires the
                // schema to report a Boolean there.
                if ((Boolean)item[k] == false)
                {
                    camposNotNull.Add(campo);
                }
                // A column name already in the list is skipped, so a repeated row adds neither a
                // second name nor a second type, which keeps campos and tipos the same length.
                if (!campos.Exists(c => c == campo))
                {
                    campos.Add(campo);
                    tipos.Add((OleDbType)item[j]);
                }
            }
            // Reads the primary-key columns of the same table through the OLE DB schema rowset for
            // primary keys.
            tabela = conexao.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, nomeTabela });
            // i is reused for this second schema table, whose COLUMN_NAME may sit at a different
            // position than in the columns schema.
            i = tabela.Columns["COLUMN_NAME"].Ordinal;
            foreach (DataRow item in tabela.Rows)
            {
                string campo = item.ItemArray[i].ToString();
                campo = campo[0].ToString().ToUpper() + campo.Substring(1).ToLower();
                // Guards against listing the same key twice, for example when the schema returns
                // it in more than one row.
                if (!campospk.Exists(c => c == campo))
                {
                    campospk.Add(campo);
                }
                // Key columns are always treated as non-null, even if IS_NULLABLE did not say so.
                // That is why the generated Incluir requires keys and the generated ImprimeLista
                // skips their TemConteudo check.
                if (!camposNotNull.Exists(nomeCampo => nomeCampo == campo))
                {
                    camposNotNull.Add(campo);
                }
                // Normally the key is already in campos from the first loop; only a key missing
                // there is appended here.
                if (!campos.Exists(c => c == campo))
                {
                    campos.Add(campo);
                    tipos.Add((OleDbType)item[j]);
                }
            }
            // Builds nomeCampos last, after all columns are known, so it lines up with campos
            // index by index. For example, "Num_cartao" gives "numCartao".
            foreach (string campo in campos)
            {
                nomeCampos.Add(NomeCampo(campo));
            }
        }

        /// <summary>
        /// Permitie alterar identificador e destino da criação dos arquivos no duplo clique
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwTabela_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected there is nothing to edit. MultiSelect is off, so index 0 is
            // the only possible selection.
            if (this.lvwTabela.SelectedItems.Count == 0)
                return;
            ListViewItem item = this.lvwTabela.SelectedItems[0];
            // The dialog starts with the row's current identifier and destination, so an edit
            // begins from the stored values.
            Pxcwidxn f = new Pxcwidxn(item.SubItems[1].Text, item.SubItems[2].Text);
            f.ShowDialog(this);
            // Values are copied back only when the dialog reports Ok, so cancelling leaves the row
            // unchanged.
            if (f.Ok)
            {
                item.SubItems[1].Text = f.identificador;
                item.SubItems[2].Text = f.destino;
            }
            // Close is called after ShowDialog returns.
            f.Close();
        }

        /// <summary>
        /// Permite informar o identificador e destino da criação dos arquivos quando o item é marcado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwTabela_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ListViewItem item = e.Item;
            // Only checking a row opens the dialog; unchecking leaves the stored identifier and
            // destination in place.
            if (item.Checked)
            {
                Pxcwidxn f = new Pxcwidxn(item.SubItems[1].Text, item.SubItems[2].Text);
                f.ShowDialog(this);
                // As with double-click, nothing changes unless the dialog reports Ok. A checked
                // row with an empty identifier is still rejected by btnGerarComponente_Click.
                if (f.Ok)
                {
                    item.SubItems[1].Text = f.identificador;
                    item.SubItems[2].Text = f.destino;
                }
                f.Close();
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists. The connection is disposed
            // separately below, because it is not part of that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Disposing the connection also closes it, so the database file is released when
                // the form goes away.
                this.conexao.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: a two-tab form, with the table list and the Gerar and Sair
        /// buttons on the first tab and the TO folder box and its button on the second. It also
        /// wires the Click, ItemChecked and DoubleClick handlers used above.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pxcwgpxn));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnGerarComponente = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.lvwTabela = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnGerarTOs = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCaminhoTO = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(2, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 396);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnGerarComponente);
            this.tabPage1.Controls.Add(this.btnSair);
            this.tabPage1.Controls.Add(this.lvwTabela);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(630, 370);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Componentes";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnGerarComponente
            // 
            this.btnGerarComponente.Location = new System.Drawing.Point(466, 339);
            this.btnGerarComponente.Name = "btnGerarComponente";
            this.btnGerarComponente.Size = new System.Drawing.Size(75, 23);
            this.btnGerarComponente.TabIndex = 2;
            this.btnGerarComponente.Text = "Gerar";
            this.btnGerarComponente.UseVisualStyleBackColor = true;
            this.btnGerarComponente.Click += new System.EventHandler(this.btnGerarComponente_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(547, 339);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // lvwTabela
            // 
            this.lvwTabela.CheckBoxes = true;
            this.lvwTabela.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwTabela.FullRowSelect = true;
            this.lvwTabela.Location = new System.Drawing.Point(7, 7);
            this.lvwTabela.MultiSelect = false;
            this.lvwTabela.Name = "lvwTabela";
            this.lvwTabela.Size = new System.Drawing.Size(615, 326);
            this.lvwTabela.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwTabela.TabIndex = 1;
            this.lvwTabela.UseCompatibleStateImageBehavior = false;
            this.lvwTabela.View = System.Windows.Forms.View.Details;
            this.lvwTabela.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwTabela_ItemChecked);
            this.lvwTabela.DoubleClick += new System.EventHandler(this.lvwTabela_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tabela";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Identificador";
            this.columnHeader2.Width = 91;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Destino";
            this.columnHeader3.Width = 318;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnGerarTOs);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.txtCaminhoTO);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(630, 370);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Transfer Objects";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnGerarTOs
            // 
            this.btnGerarTOs.Location = new System.Drawing.Point(507, 21);
            this.btnGerarTOs.Name = "btnGerarTOs";
            this.btnGerarTOs.Size = new System.Drawing.Size(75, 23);
            this.btnGerarTOs.TabIndex = 6;
            this.btnGerarTOs.Text = "Gerar TOs";
            this.btnGerarTOs.UseVisualStyleBackColor = true;
            this.btnGerarTOs.Click += new System.EventHandler(this.btnGerarTOs_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Caminho:";
            // 
            // txtCaminhoTO
            // 
            this.txtCaminhoTO.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtCaminhoTO.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtCaminhoTO.Location = new System.Drawing.Point(73, 24);
            this.txtCaminhoTO.Name = "txtCaminhoTO";
            this.txtCaminhoTO.Size = new System.Drawing.Size(428, 20);
            this.txtCaminhoTO.TabIndex = 5;
            this.txtCaminhoTO.Text = "c:\\desenvhome-pxc\\";
            // 
            // Pxcwgpxn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Pxcwgpxn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gerador de Classes";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
