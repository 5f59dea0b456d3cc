using System.IO;
using System.Xml;
using Xunit;

namespace Tests
{
    public class DocumentTests
    {
        private const string ThreeTitles = "<Document><Title Name=\"A\"><Text>One</Text></Title><Title Name=\"B\" /><Title Name=\"C\" /></Document>";

        private int _changes;

        private Document.Document Load(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            Document.Document doc = new Document.Document();
            doc.Load(path);
            File.Delete(path);
            doc.UndoRedoChangedEvent += new Api.DocumentChangedEventHandler(DocumentUndoRedoChanged);
            return doc;
        }

        private void DocumentUndoRedoChanged()
        {
            _changes++;
        }

        private static string Saved(Document.Document doc)
        {
            string path = Path.GetTempFileName();
            doc.Save(path);
            XmlDocument saved = new XmlDocument();
            saved.Load(path);
            File.Delete(path);
            return saved.DocumentElement.OuterXml;
        }

        [Fact]
        public void LoadThenSaveKeepsEveryTitleUnchanged()
        {
            string twoTitles = "<Document><Title Name=\"A\" Font=\"Arial\"><Text>One</Text></Title><Title Name=\"B\" /></Document>";
            Document.Document doc = Load(twoTitles);

            Assert.Equal(2, doc.WorkSpace.GetTitleCount());
            Assert.Equal(twoTitles, Saved(doc));
        }

        [Fact]
        public void DeleteUndoAndRedoMoveTheTitleAndTheStep()
        {
            Document.Document doc = Load(ThreeTitles);

            string withoutB = "<Document><Title Name=\"A\"><Text>One</Text></Title><Title Name=\"C\" /></Document>";
            doc.DeleteTitle(1);
            Assert.Equal(withoutB, Saved(doc));
            Assert.Single(doc.UndoList);
            Assert.Empty(doc.RedoList);
            Assert.Equal(1, _changes);

            doc.UndoOne();
            Assert.Equal(ThreeTitles, Saved(doc));
            Assert.Empty(doc.UndoList);
            Assert.Single(doc.RedoList);
            Assert.Equal(2, _changes);

            doc.RedoOne();
            Assert.Equal(withoutB, Saved(doc));
            Assert.Single(doc.UndoList);
            Assert.Empty(doc.RedoList);
            Assert.Equal(3, _changes);
        }

        [Fact]
        public void UndoAndRedoWithNoStepDoNothing()
        {
            Document.Document doc = Load(ThreeTitles);

            doc.UndoOne();
            doc.RedoOne();

            Assert.Equal(ThreeTitles, Saved(doc));
            Assert.Equal(0, _changes);
        }

        [Fact]
        public void DeleteAfterUndoEmptiesTheRedoList()
        {
            Document.Document doc = Load(ThreeTitles);
            doc.DeleteTitle(0);
            doc.UndoOne();

            doc.DeleteTitle(2);

            Assert.Empty(doc.RedoList);
            Assert.Single(doc.UndoList);
        }
    }
}
