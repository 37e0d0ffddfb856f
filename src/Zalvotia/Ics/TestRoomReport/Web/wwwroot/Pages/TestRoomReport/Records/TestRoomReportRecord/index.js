// Record list: the filter form's values query the records endpoint; rows open the record modals.
(function () {
    var pages = '/TestRoomReport/Records/TestRoomReportRecord/';
    var filter = document.getElementById('RecordFilter');
    var rows = document.querySelector('#RecordTable tbody');
    var actions = document.getElementById('RecordActions');
    var modals = {};
    ['CreateModal', 'EditModal', 'EditReportModal', 'DetailModal'].forEach(function (name) {
        modals[name] = new abp.ModalManager(pages + name);
        modals[name].onResult(refresh);
    });

    // Edit report: a blank sample line, numbered after the others, for the same record.
    modals.EditReportModal.onOpen(function (dialog) {
        dialog.querySelector('#AddDetailLine').addEventListener('click', function () {
            var body = dialog.querySelector('#DetailLines tbody');
            var index = body.rows.length;
            var cell = body.insertRow().insertCell();
            var sampleNo = document.createElement('input');
            sampleNo.name = 'DetailModel[' + index + '].SampleNo';
            sampleNo.className = 'form-control form-control-sm';
            var recordId = document.createElement('input');
            recordId.type = 'hidden';
            recordId.name = 'DetailModel[' + index + '].RecordId';
            recordId.value = dialog.querySelector('input[name="Id"]').value;
            cell.append(sampleNo, recordId);
            sampleNo.focus();
        });
    });

    async function refresh() {
        // Field names are TestRoomReportRecordFilter.X; the endpoint takes X.
        var query = new URLSearchParams({ MaxResultCount: 1000 });
        new FormData(filter).forEach(function (value, name) {
            if (value) query.set(name.split('.').pop(), value);
        });
        var result = await (await fetch('/api/test-room-report/records?' + query)).json();
        rows.replaceChildren();
        result.items.forEach(function (record) {
            var row = rows.insertRow();
            [record.reportType && record.reportType.name, record.reportNumber, record.sampleName, record.projectName,
                record.entrustCompany, record.constructionCompany].forEach(function (text) {
                row.insertCell().textContent = text || '';
            });
            var cell = row.insertCell();
            cell.append(actions.content.cloneNode(true));
            cell.querySelectorAll('[data-action]').forEach(function (element) {
                var action = element.dataset.action;
                if (action === 'PrintPreview') {
                    element.href = pages + 'PrintPreview?id=' + record.id;
                } else {
                    element.addEventListener('click', function () { modals[action].open({ id: record.id }); });
                }
            });
        });
    }

    document.querySelectorAll('[data-type-id]').forEach(function (button) {
        button.addEventListener('click', function () { modals.CreateModal.open({ typeId: button.dataset.typeId }); });
    });
    filter.addEventListener('submit', function (event) {
        event.preventDefault();
        refresh();
    });
    refresh();
})();
