// Stand-in for abp.ModalManager of ABP's page scripts (the ABP package Volo.Abp.AspNetCore.Mvc.UI):
// it opens a modal page in a dialog, posts the page's form with fetch, closes the dialog on a 2xx
// answer and tells the page (onResult), and shows the answer's message on an error.
var abp = window.abp = window.abp || {};

abp.ModalManager = function (url) {
    var openHandlers = [];
    var resultHandlers = [];

    this.onOpen = function (handler) { openHandlers.push(handler); };
    this.onResult = function (handler) { resultHandlers.push(handler); };

    this.open = async function (args) {
        var query = new URLSearchParams(args || {}).toString();
        var page = await fetch(url + (query ? '?' + query : ''));
        var dialog = document.createElement('dialog');
        dialog.className = 'abp-modal';
        dialog.innerHTML = await page.text();
        var error = document.createElement('div');
        error.className = 'alert alert-danger';
        error.hidden = true;
        dialog.prepend(error);
        document.body.appendChild(dialog);
        dialog.addEventListener('close', function () { dialog.remove(); });
        dialog.querySelectorAll('[data-bs-dismiss="modal"]').forEach(function (button) {
            button.addEventListener('click', function () { dialog.close(); });
        });
        var form = dialog.querySelector('form');
        if (form) {
            form.addEventListener('submit', async function (event) {
                event.preventDefault();
                var answer = await fetch(form.getAttribute('action') || url, { method: 'POST', body: new FormData(form) });
                if (answer.ok) {
                    dialog.close();
                    resultHandlers.forEach(function (handler) { handler(); });
                } else {
                    error.textContent = (await answer.text()) || answer.statusText;
                    error.hidden = false;
                }
            });
        }
        dialog.showModal();
        openHandlers.forEach(function (handler) { handler(dialog); });
    };
};
