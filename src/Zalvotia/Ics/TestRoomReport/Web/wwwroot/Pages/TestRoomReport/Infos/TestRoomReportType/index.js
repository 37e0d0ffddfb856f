// Report type list: rows from the JSON list with the filter form's values; New and Edit open the
// modals, whose saving reloads the list.
(function () {
    var page = '/TestRoomReport/Infos/TestRoomReportType/';
    var columns = ['name', 'code', 'orderNum', 'remark'];
    var createModal = new abp.ModalManager(page + 'CreateModal');
    var editModal = new abp.ModalManager(page + 'EditModal');
    var filter = document.getElementById('TestRoomReportTypeFilterForm');
    var table = document.getElementById('TestRoomReportTypeTable');

    function row(item) {
        var tr = document.createElement('tr');
        columns.forEach(function (column) {
            tr.insertCell().textContent = item[column] ?? '';
        });
        var edit = document.createElement('button');
        edit.type = 'button';
        edit.className = 'btn btn-sm btn-outline-primary';
        edit.textContent = table.dataset.editText;
        edit.addEventListener('click', function () { editModal.open({ id: item.id }); });
        tr.insertCell().appendChild(edit);
        return tr;
    }

    async function refresh() {
        // The filter fields are named after the page model's filter property (Filter.Name); the
        // list takes the last part as its query name.
        var query = new URLSearchParams({ MaxResultCount: 1000 });
        new FormData(filter).forEach(function (value, name) {
            if (value) query.append(name.split('.').pop(), value);
        });
        var list = await (await fetch('/api/test-room-report/report-types?' + query)).json();
        table.tBodies[0].replaceChildren(...list.items.map(row));
    }

    createModal.onResult(refresh);
    editModal.onResult(refresh);
    document.getElementById('NewTestRoomReportTypeButton').addEventListener('click', function () { createModal.open(); });
    filter.addEventListener('submit', function (event) {
        event.preventDefault();
        refresh();
    });
    refresh();
})();
