/*
 * Supplies the Android style header for Bbsp HTML. It preconnects to and loads the Roboto web
 * font, sets the base text size and color, and lays out tables at full width with collapsed
 * borders and an 11px font.
 */
using Mobile.Infrastructure.Chart.Targets.Bbsp;

namespace Mobile.Droid.Infrastructure.Html
{
    public class DroidBbspHtmlCodeStyler : BbspHtmlCodeStylerBase
    {
        /// <summary>
        /// The column widths 40% + 20% + 20% + 20% add up to the table's 100% width.
        /// </summary>
        protected override string StyleHeader =>
            @"
<link rel='preconnect' href='https://fonts.googleapis.com'>
<link rel='preconnect' href='https://fonts.gstatic.com' crossorigin>
<link href='https://fonts.googleapis.com/css2?family=Roboto&display=swap' rel='stylesheet'>

<style>

    html {
        font-size: 13px;
        color: #212121;
        font-family: 'Roboto', sans-serif;
    }

    table {
        width: 100%;
        border-collapse: collapse;
        font-size: 11px;
        margin-top: 5px;
    }

    td:nth-child(1) {
        width: 40%;
    }

    td:nth-child(2) {
        width: 20%;
    }

    td:nth-child(3) {
        width: 20%;
    }

    td:nth-child(4) {
        width: 20%;
    }

</style>";
    }
}
