/*
 * Converts a whole FlowDocument to plain text by saving its full content range into a memory
 * stream and reading it back. A null document yields an empty string.
 */
using System.IO;
using System.Windows;
using System.Windows.Documents;

namespace Dravaza.Control.Factory
{
	public static class FlowDocument
	{
		public static string Generate(System.Windows.Documents.FlowDocument flowDocument)
		{
			string text = string.Empty;

			if (flowDocument != null)
			{
				TextRange range = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
				using (MemoryStream memoryStream = new MemoryStream())
				{
					range.Save(memoryStream, DataFormats.Text);
					// Save leaves the stream at its end, so without rewinding ReadToEnd would
					// return nothing.
					memoryStream.Position = 0;

					text = new StreamReader(memoryStream).ReadToEnd();
				}
			}

			return text;
		}
	}
}
