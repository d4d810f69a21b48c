// Popup helpers that the pages and the app (through "javascript:" urls) call.
function hideAllPopups() {
    $(".uPopup-Overlay").hide();
}

function displayPopup(id) {
    $("#" + id).show();
}

function displayPleaseWait(message) {
    $("#popupPleaseWait-Text").text(message);
    displayPopup("popupPleaseWait");
}

function displayContinueExistingBrush() {
    displayPopup("popupContinueExistingBrush");
}
