namespace TorsaBex.Views
{
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "3.11.0.0")]
	public class Clue : ClueBase
	{
public string Model { get; set; }
#pragma warning disable 1998
		public override void Execute()
		{
WriteLiteral(@"<!DOCTYPE html>
<html>
    <head>
        <title>Clue</title>
        <meta charset=""UTF-8"">
        
        <link rel=""stylesheet"" href=""css/torontoAutoShow2016.css""/>
        <script type=""text/javascript"" src=""js/jquery-1.7.1.min.js""></script>
        <script type=""text/javascript"" src=""js/jallenor-ui-common.js""></script>
        <script>
            $(document).ready(function () {
                $("".aHidePopup"").click(function () {
                    hideAllPopups();
                });

                $("".aConfirmSkip"").click(function () {
                    hideAllPopups();
                    displayPopup(""popupConfirmSkip"");
                });
            });
        </script>
    </head>
    <body id=""pageClue"" ontouchstart="""">
        <div id=""popupConfirmSkip"" class=""uPopup-Overlay"">
            <div class=""uPopup"">
                <div class=""uPopup-Text"">Skip for now and return to it later or skip forever and lose the chance to earn a sweepstake entry?</div>
                <a class=""uGreenButton"" href=""hybrid:SkipForNow"">SKIP FOR NOW</a>
                <a class=""uRedButton"" href=""hybrid:SkipForever"">SKIP FOREVER</a>
                <a class=""uBlueButton aHidePopup"">CANCEL</a>
            </div>
        </div>
        <img id=""imgTopbar"" src=""images/topbar.png"">
        <div id=""txtClue"">");

WriteLiteral(Model);

WriteLiteral(@"</div>
        <div id=""txtInstruction1"">PRESS THE BUTTON BELOW WHEN YOU HAVE FOUND THE CODE AND ARE READY TO SCAN</div>
        <a id=""btnScan"" class=""uBlueButton"" href=""hybrid:ScanQRCode"">OK</a>
        <div id=""txtInstruction2"">If you can't find one of the checkpoints, please ask for help at the Velrenia Booth or Check one of the handy maps found throughout the Auto Show!</div>
        <a id=""btnSkip"" class=""uRedButton aConfirmSkip"">SKIP QUESTION</a>
    </body>
</html>");

		}
#pragma warning restore 1998
	}
}
