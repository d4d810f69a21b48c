namespace TorsaBex.Views
{
    using System.Threading.Tasks;

    using TorsaBex.Classes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "3.11.0.0")]
    public class Question : ClueBase
    {
        public TorsaBex.Classes.Task Model { get; set; }
        
        #line hidden

        public override void Execute()
        {
            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n    <head>\r\n        <title>Question</title>\r\n        <meta" +
" charset=\"UTF-8\"" +
">\r\n        ");

WriteLiteral("\r\n        <link" +
" rel=\"stylesheet\"" +
" href=\"css/torontoAutoShow2016.css\"" +
"/>\r\n        <script" +
" type=\"text/javascript\"" +
" src=\"js/jquery-1.7.1.min.js\"" +
"></script>\r\n        <script" +
" type=\"text/javascript\"" +
" src=\"js/jallenor-ui-common.js\"" +
"></script>\r\n        <script>\r\n            var lastChance = false;\r\n\r\n            $(do" +
"cument).ready(function () {\r\n                $(\".aProcessAnswer\").mousedown(functi" +
"on () {\r\n                    var element = $(this);\r\n\r\n                    var isCo" +
"rrect = element.attr(\'data-isCorrect\');\r\n                    if (isCorrect == \'True" +
"\' || isCorrect == \'true\') {\r\n                        displayPopup(\"popupCorrect\");\r" +
"\n                    }\r\n                    else {\r\n                        if (lastCha" +
"nce)\r\n                        {\r\n                            displayPopup(\"popupIncorr" +
"ectFinal\");\r\n                        }\r\n                        else\r\n                   " +
"     {\r\n                            lastChance = true;\r\n                            displa" +
"yPopup(\"popupIncorrect\");\r\n                        }\r\n                    }\r\n           " +
"     });\r\n\r\n                $(\".aHidePopup\").click(function () {\r\n                    h" +
"ideAllPopups();\r\n                });\r\n\r\n                $(\".aNextQuestion\").click(func" +
"tion () {\r\n                    hideAllPopups();\r\n                    displayPleaseW" +
"ait(\"Please wait while we save your progress...\");\r\n\r\n                    location.href" +
" = \"hybrid:ProcessRightAnswer\";\r\n                });\r\n\r\n                //$(\".aConfirmSk" +
"ip\").click(function () {\r\n                //    hideAllPopups();\r\n                //  " +
"  displayPopup(\"#popupConfirmSkip\");\r\n                //});\r\n            });\r\n        </s" +
"cript>\r\n    </head>\r\n    <body" +
" id=\"pageQuestion\"" +
" ontouchstart=\"\"" +
">\r\n        <div" +
" id=\"popupPleaseWait\"" +
" class=\"uPopup-Overlay\"" +
">\r\n            <div" +
" class=\"uPopup\"" +
">\r\n                <div" +
" id=\"popupPleaseWait-Text\"" +
" class=\"uPopup-Text\"" +
">Please Wait...</div>\r\n            </div>\r\n        </div>\r\n        <div" +
" id=\"popupCorrect\"" +
" class=\"uPopup-Overlay\"" +
">\r\n            <div" +
" class=\"uPopup\"" +
">\r\n                <img" +
" class=\"imgCorrect\"" +
" src=\"images/txt_correct.png\"" +
">\r\n                <a" +
" class=\"uGreenButton aNextQuestion\"" +
">NEXT QUESTION</a>\r\n            </div>\r\n        </div>\r\n        <div" +
" id=\"popupIncorrect\"" +
" class=\"uPopup-Overlay\"" +
">\r\n            <div" +
" class=\"uPopup\"" +
">\r\n                <img" +
" class=\"imgIncorrect\"" +
" src=\"images/txt_incorrect.png\"" +
">\r\n                <a" +
" class=\"uGreenButton aHidePopup\"" +
">TRY ONE MORE TIME</a>\r\n                <a" +
" class=\"uRedButton\"" +
" href=\"hybrid:SkipForever\"" +
">SKIP QUESTION</a>\r\n            </div>\r\n        </div>\r\n        <div" +
" id=\"popupIncorrectFinal\"" +
" class=\"uPopup-Overlay\"" +
">\r\n            <div" +
" class=\"uPopup\"" +
">\r\n                <img" +
" class=\"imgIncorrect\"" +
" src=\"images/txt_incorrect.png\"" +
">\r\n                <div" +
" id=\"txtCorrectAnswer\"" +
" class=\"uPopup-Text\"" +
">The correct answer is \'");

            
            #line 78 "..\..\Views\Question.cshtml"
Write(Model.CorrectAnswerText);

            
            #line default
            #line hidden
WriteLiteral("\'</div>\r\n                <a" +
" class=\"uRedButton\"" +
" href=\"hybrid:SkipForever\"" +
">NEXT QUESTION</a>\r\n            </div>\r\n        </div>\r\n        <div" +
" id=\"popupConfirmSkip\"" +
" class=\"uPopup-Overlay\"" +
">\r\n            <div" +
" class=\"uPopup\"" +
">\r\n                <div" +
" class=\"uPopup-Text\"" +
">Skip the question for now and return to it later or skip forever and lose the chan" +
"ce to earn a sweepstake entry?</div>\r\n                <a" +
" class=\"uGreenButton\"" +
" href=\"hybrid:SkipForNow\"" +
">SKIP FOR NOW</a>\r\n                <a" +
" class=\"uRedButton\"" +
" href=\"hybrid:SkipForever\"" +
">SKIP FOREVER</a>\r\n                <a" +
" class=\"uBlueButton aHidePopup\"" +
">CANCEL</a>\r\n            </div>\r\n        </div>\r\n        <img" +
" id=\"imgTopbar\"" +
" src=\"images/topbar.png\"" +
">\r\n        <div" +
" id=\"txtQuestion\"" +
">");

            
            #line 91 "..\..\Views\Question.cshtml"
                       Write(Model.Question);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n        <table" +
" id=\"tableAnswers\"" +
">\r\n            <tr>\r\n                <td" +
" id=\"txtAnswer1\"" +
" data-isCorrect=\'");

            
            #line 94 "..\..\Views\Question.cshtml"
                                        Write(Model.Answers[0].IsCorrect);

            
            #line default
            #line hidden
WriteLiteral("\'" +
" class=\"uAnswerButton aProcessAnswer\"" +
">");

            
            #line 94 "..\..\Views\Question.cshtml"
                                                                                                       Write(Model.Answers[0].Text);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td" +
" id=\"txtAnswer2\"" +
" data-isCorrect=\'");

            
            #line 95 "..\..\Views\Question.cshtml"
                                        Write(Model.Answers[1].IsCorrect);

            
            #line default
            #line hidden
WriteLiteral("\'" +
" class=\"uAnswerButton aProcessAnswer\"" +
">");

            
            #line 95 "..\..\Views\Question.cshtml"
                                                                                                       Write(Model.Answers[1].Text);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");

            
            #line 97 "..\..\Views\Question.cshtml"
            if (Model.Answers.Count >= 4)
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <td" +
" id=\"txtAnswer3\"" +
" data-isCorrect=\'");

            
            #line 99 "..\..\Views\Question.cshtml"
                                                    Write(Model.Answers[2].IsCorrect);

            
            #line default
            #line hidden
WriteLiteral("\'" +
" class=\"uAnswerButton aProcessAnswer\"" +
">");

            
            #line 99 "..\..\Views\Question.cshtml"
                                                                                                                   Write(Model.Answers[2].Text);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td" +
" id=\"txtAnswer4\"" +
" data-isCorrect=\'");

            
            #line 100 "..\..\Views\Question.cshtml"
                                                    Write(Model.Answers[3].IsCorrect);

            
            #line default
            #line hidden
WriteLiteral("\'" +
" class=\"uAnswerButton aProcessAnswer\"" +
">");

            
            #line 100 "..\..\Views\Question.cshtml"
                                                                                                                   Write(Model.Answers[3].Text);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                </tr>\r\n");

            
            #line 102 "..\..\Views\Question.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </table>\r\n    </body>\r\n</html>\r\n");

        }
    }
}
