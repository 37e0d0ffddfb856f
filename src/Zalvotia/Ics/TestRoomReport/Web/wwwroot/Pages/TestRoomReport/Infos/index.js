// Info lists (report types, test types, test bases): rows from the JSON list that the table names
// (data-list, data-columns) with the filter form's values; New and Edit open the page's modals,
// whose saving reloads the list. The table's id is the page's name plus "Table".
(function () {
    var table = document.querySelector('table[data-list]');
    var name = table.id.replace(/Table$/, '');
    var page = '/TestRoomReport/Infos/' + name + '/';
    var columns = table.dataset.columns.split(',');
    var createModal = new abp.ModalManager(page + 'CreateModal');
    var editModal = new abp.ModalManager(page + 'EditModal');
    var filter = document.getElementById(name + 'FilterForm');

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
        var list = await (await fetch(table.dataset.list + '?' + query)).json();
        table.tBodies[0].replaceChildren(...list.items.map(row));
    }

    createModal.onResult(refresh);
    editModal.onResult(refresh);
    document.getElementById('New' + name + 'Button').addEventListener('click', function () { createModal.open(); });
    filter.addEventListener('submit', function (event) {
        event.preventDefault();
        refresh();
    });
    refresh();
})();
