/*
 * Numbers each page of a PDF report: as iTextSharp finishes a page, this handler writes the
 * current page number at a fixed font size, 30 units below the bottom margin.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace SELDANOR.USBLogger
{
    public class CreateHeaderAndFoort : PdfPageEventHelper
    {
        iTextSharp.text.Font fontFooter = new iTextSharp.text.Font(iTextSharp.text.Font.SYMBOL, 10);
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            base.OnEndPage(writer, document);
            PdfContentByte cb = writer.DirectContent;

            Phrase footer = new Phrase(writer.PageNumber.ToString(), fontFooter);
            cb.SetCharacterSpacing(1.3f);
            // The x position is half the right margin's coordinate, and the text is centred on
            // that point with no rotation.
            ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, footer, document.Right / 2, document.Bottom - 30, 0f);
        }
    }
}
