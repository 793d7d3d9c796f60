using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using NUnit.Framework;

namespace Pxcpgpxn.Teste
{
    /// <summary>
    /// Testa os trabalhos do gerador de classes pela janela principal, numa base SQLite criada no teste
    /// (roda com MONO_IOMAP=all, para que os caminhos com "\\" virem pastas)
    /// </summary>
    [TestFixture]
    public class Pxcugpxn
    {
        string pasta;
        Pxcwgpxn janela;
        Timer timer;
        /// <summary>Mensagens mostradas pela janela</summary>
        List<string> mensagens;
        /// <summary>Identificador e destino digitados no diálogo com OK; null responde Cancelar</summary>
        string[] resposta;
        /// <summary>Valores com que o diálogo abriu, a cada vez</summary>
        List<string> abertos;

        [SetUp]
        public void Iniciar()
        {
            this.pasta = Path.Combine(Path.GetTempPath(), "Pxcugpxn_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.pasta);
            string arquivoBase = Path.Combine(this.pasta, "base.db");
            SqliteConnection.CreateFile(arquivoBase);
            using (SqliteConnection conexao = new SqliteConnection("Data Source=" + arquivoBase))
            {
                conexao.Open();
                SqliteCommand comando = conexao.CreateCommand();
                comando.CommandText =
                    "CREATE TABLE CLIENTE (COD_CLIENTE Integer NOT NULL PRIMARY KEY, NOME VarWChar(50) NOT NULL, DATA_CADASTRO Date, ATIVO Boolean," +
                    " NIVEL UnsignedTinyInt, PESO Single, SALDO BigInt, QTD UnsignedInt, CHAVE Guid, FOTO Binary);" +
                    "CREATE TABLE CARTAO (NUM_CARTAO Integer NOT NULL, COD_CLIENTE Integer NOT NULL, BANDEIRA WChar(1) NOT NULL, LIMITE Currency," +
                    " PRIMARY KEY (NUM_CARTAO, COD_CLIENTE));";
                comando.ExecuteNonQuery();
            }
            this.mensagens = new List<string>();
            this.abertos = new List<string>();
            this.resposta = null;
            this.timer = new Timer();
            this.timer.Interval = 50;
            this.timer.Tick += this.ResponderJanelas;
            this.timer.Start();
            this.janela = new Pxcwgpxn(arquivoBase);
            this.janela.Show();
        }

        [TearDown]
        public void Terminar()
        {
            this.timer.Dispose();
            this.janela.Dispose();
            Directory.Delete(this.pasta, true);
        }

        /// <summary>
        /// Responde as janelas modais abertas: o diálogo Pxcwidxn com a resposta, e as mensagens com OK
        /// </summary>
        private void ResponderJanelas(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is Pxcwidxn)
                {
                    this.abertos.Add(form.Controls["txtIdentificador"].Text + "|" + form.Controls["txtDestino"].Text);
                    if (this.resposta == null)
                    {
                        ((Button)form.Controls["btnCancelar"]).PerformClick();
                        continue;
                    }
                    form.Controls["txtIdentificador"].Text = this.resposta[0];
                    form.Controls["txtDestino"].Text = this.resposta[1];
                    ((Button)form.Controls["btnOk"]).PerformClick();
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    this.mensagens.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Controle privado da janela principal
        /// </summary>
        private T Controle<T>(string nome)
        {
            return (T)typeof(Pxcwgpxn).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.janela);
        }

        /// <summary>
        /// Linha da tabela na lista
        /// </summary>
        private ListViewItem Linha(string tabela)
        {
            return this.Controle<ListView>("lvwTabela").Items.Cast<ListViewItem>().First(item => item.Text == tabela);
        }

        /// <summary>
        /// Marca a tabela e responde o diálogo com o identificador e o destino (null cancela)
        /// </summary>
        private void Marcar(string tabela, string identificador, string destino)
        {
            this.resposta = identificador == null ? null : new string[] { identificador, destino };
            this.Linha(tabela).Checked = true;
        }

        /// <summary>
        /// Conteúdo de um arquivo gerado na pasta do teste
        /// </summary>
        private string Ler(params string[] partes)
        {
            return File.ReadAllText(Path.Combine(this.pasta, Path.Combine(partes)));
        }

        /// <summary>
        /// Mensagens das chamadas Assert.Pass ou Assert.Fail de um teste gerado
        /// </summary>
        private IEnumerable<string> Mensagens(string assert, string teste)
        {
            return Regex.Matches(teste, "^ *Assert\\." + assert + "\\(\"([^\"]*)", RegexOptions.Multiline).Cast<Match>().Select(mensagem => mensagem.Groups[1].Value);
        }

        [Test]
        public void Iniciar_ListaUmaLinhaPorTabela()
        {
            ListView lista = this.Controle<ListView>("lvwTabela");
            Assert.AreEqual("Gerador de Classes", this.janela.Text);
            CollectionAssert.AreEqual(new string[] { "Cartao||", "Cliente||" },
                lista.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text + "|" + item.SubItems[1].Text + "|" + item.SubItems[2].Text));
        }

        [Test]
        public void Marcar_OkPreencheALinha_CancelarDeixaComoEstava()
        {
            this.Marcar("Cliente", "ab", "/tmp/destino");
            this.Marcar("Cartao", null, null);

            CollectionAssert.AreEqual(new string[] { "|", "|" }, this.abertos);
            Assert.AreEqual("ab", this.Linha("Cliente").SubItems[1].Text);
            Assert.AreEqual("/tmp/destino", this.Linha("Cliente").SubItems[2].Text);
            Assert.AreEqual("", this.Linha("Cartao").SubItems[1].Text + this.Linha("Cartao").SubItems[2].Text);
        }

        [Test]
        public void DuploClique_AlteraIdentificadorEDestinoDaLinhaSelecionada()
        {
            ListView lista = this.Controle<ListView>("lvwTabela");
            MethodInfo duploClique = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            this.Marcar("Cliente", "ab", "/tmp/destino");
            this.abertos.Clear();
            duploClique.Invoke(lista, new object[] { EventArgs.Empty });
            Assert.IsEmpty(this.abertos, "sem linha selecionada não abre o diálogo");

            this.Linha("Cliente").Selected = true;
            this.resposta = new string[] { "cd", "/tmp/outro" };
            duploClique.Invoke(lista, new object[] { EventArgs.Empty });

            CollectionAssert.AreEqual(new string[] { "ab|/tmp/destino" }, this.abertos);
            Assert.AreEqual("cd", this.Linha("Cliente").SubItems[1].Text);
            Assert.AreEqual("/tmp/outro", this.Linha("Cliente").SubItems[2].Text);
        }

        [Test]
        public void Gerar_EscreveOsQuatroProjetosDaTabelaMarcada()
        {
            this.Marcar("Cartao", "ab", this.pasta);
            this.Controle<Button>("btnGerarComponente").PerformClick();

            CollectionAssert.AreEqual(new string[] { "Classe(s) gerada(s) com sucesso." }, this.mensagens);
            string bd = this.Ler("Pxcqabxn_Cartao", "pgm", "Pxcqabxn_Cartao.cs");
            StringAssert.Contains("this.Sql.Comando.Append(\"SELECT \");\n                this.Sql.Comando.Append(\"NUM_CARTAO, \");", bd);
            StringAssert.Contains("this.Sql.Comando.Append(\"LIMITE \");\n                this.Sql.Comando.Append(\"FROM CARTAO\");", bd);
            StringAssert.Contains("private void MontarCamposChave(MontarCampo montagem, TOCartao toCartao)\n        {\n"
                + "            montagem.Invoke(\"NUM_CARTAO\", toCartao.NumCartao);\n"
                + "            montagem.Invoke(\"COD_CLIENTE\", toCartao.CodCliente);\n        }", bd);
            StringAssert.Contains("{\n            montagem.Invoke(\"BANDEIRA\", toCartao.Bandeira);\n            montagem.Invoke(\"LIMITE\", toCartao.Limite);\n        }", bd);
            string rn = this.Ler("Pxcsabxn_Cartao", "pgm", "Pxcsabxn_Cartao.cs");
            StringAssert.Contains("if (!toCartao.Bandeira.TemConteudo)", rn);
            StringAssert.Contains("new CampoObrigatorioMensagem(\"NUM_CARTAO\")", rn);
            StringAssert.DoesNotContain("LIMITE", rn, "LIMITE aceita nulo");
            StringAssert.Contains("toCartao.Limite = Tela.Ler<Double>(\"Informe o conteúdo para limite: \");",
                this.Ler("Pxcwabxn_Cartao", "pgm", "Pxcwabxn_TelaCartao.cs"));
            string teste = this.Ler("Pxcuabxn_TestaCartao", "pgm", "Pxcuabxn_TestaCartao.cs");
            StringAssert.Contains("public class TestaCartao : AplicacaoTela", teste);
            CollectionAssert.AreEqual(new string[] { "Dados encontrados na base.", "Alterou a base para limite igual a /* valor1 */.",
                "Não encontrou o registro na base, ou seja, a exclusão funcionou" }, this.Mensagens("Pass", teste), "só o sucesso passa");
            CollectionAssert.AreEqual(new string[] { "Dados não encontrados na base.", "Não alterou a base.", "Número do cartão errado",
                "Erro, não tem nada na lista", "Erro, listou mais de 1", "Listar - erro, retornou: {0}",
                "Encontrou o registro na base, ou seja, não apagou" }, this.Mensagens("Fail", teste));
            StringAssert.Contains("<Compile Include=\"pgm\\Pxcsabxn_MensagemCartao.cs\" />", this.Ler("Pxcsabxn_Cartao", "Pxcsabxn.csproj"));
            foreach (string arquivo in new string[] { "Pxcqabxn_Cartao/Pxcqabxn.csproj", "Pxcqabxn_Cartao/pgm/Pxcqabxn_AssemblyInfo.cs",
                "Pxcsabxn_Cartao/pgm/Pxcsabxn_AssemblyInfo.cs", "Pxcsabxn_Cartao/pgm/Pxcsabxn_MensagemCartao.cs",
                "Pxcwabxn_Cartao/Pxcwabxn.csproj", "Pxcwabxn_Cartao/pgm/Pxcwabxn_AssemblyInfo.cs", "Pxcwabxn_Cartao/pgm/Pxcwabxn_Program.cs",
                "Pxcuabxn_TestaCartao/Pxcuabxn_TestaCartao.csproj", "Pxcuabxn_TestaCartao/pgm/Pxcuabxn_AssemblyInfo.cs" })
            {
                Assert.IsTrue(File.Exists(Path.Combine(this.pasta, arquivo)), arquivo);
            }
        }

        [Test]
        public void Gerar_TabelaSemIdentificador_AvisaENaoEscreve()
        {
            this.Marcar("Cliente", null, null);
            this.Controle<Button>("btnGerarComponente").PerformClick();

            CollectionAssert.AreEqual(new string[] { "Informe o identificador e o caminho para a tabela Cliente" }, this.mensagens);
            CollectionAssert.AreEqual(new string[] { "base.db" }, Directory.GetFileSystemEntries(this.pasta).Select(Path.GetFileName));
        }

        [Test]
        public void GerarTOs_EscreveOProjetoEUmaTOPorTabela()
        {
            this.Controle<TabControl>("tabControl1").SelectedIndex = 1;
            this.Controle<TextBox>("txtCaminhoTO").Text = this.pasta;
            this.Controle<Button>("btnGerarTOs").PerformClick();

            CollectionAssert.AreEqual(new string[] { "TOs geradas com sucesso." }, this.mensagens);
            string projeto = this.Ler("Pxcbtoxn", "Pxcbtoxn.csproj");
            StringAssert.Contains("<Compile Include=\"pgm\\Pxcbtoxn_TOCartao.cs\" />\n    <Compile Include=\"pgm\\Pxcbtoxn_TOCliente.cs\" />", projeto);
            StringAssert.Contains("[assembly: AssemblyTitle(\"Pxcbtoxn\")]", this.Ler("Pxcbtoxn", "pgm", "Pxcbtoxn_AssemblyInfo.cs"));
            StringAssert.Contains("#region Campos chave primária\n        private CampoTabela<Int32> numCartao;\n        private CampoTabela<Int32> codCliente;\n"
                + "        #endregion", this.Ler("Pxcbtoxn", "pgm", "Pxcbtoxn_TOCartao.cs"));
            StringAssert.Contains("private CampoTabela<String> nome;\n        private CampoTabela<DateTime> dataCadastro;\n        private CampoTabela<Boolean> ativo;\n"
                + "        private CampoTabela<Byte> nivel;\n        private CampoTabela<Single> peso;\n        private CampoTabela<Int64> saldo;\n"
                + "        private CampoTabela<Int64> qtd;\n        private CampoTabela<Guid> chave;\n        private CampoTabela<Byte[]> foto;", this.Ler("Pxcbtoxn", "pgm", "Pxcbtoxn_TOCliente.cs"));
        }

        [Test]
        public void GerarTOs_CaminhoInexistente_AvisaENaoEscreve()
        {
            this.Controle<TabControl>("tabControl1").SelectedIndex = 1;
            TextBox caminho = this.Controle<TextBox>("txtCaminhoTO");
            caminho.Text = Path.Combine(this.pasta, "naoexiste");
            this.Controle<Button>("btnGerarTOs").Focus();
            this.Controle<Button>("btnGerarTOs").PerformClick();

            CollectionAssert.AreEqual(new string[] { "Caminho de destino não encontrado." }, this.mensagens);
            Assert.AreSame(caminho, this.janela.ActiveControl);
            Assert.IsFalse(Directory.Exists(caminho.Text));
            Assert.IsFalse(Directory.Exists(Path.Combine(this.pasta, "Pxcbtoxn")));
        }

        [Test]
        public void Sair_FechaAJanela()
        {
            this.Controle<Button>("btnSair").PerformClick();

            Assert.IsFalse(this.janela.Visible);
            Assert.IsTrue(this.janela.IsDisposed);
        }
    }
}
