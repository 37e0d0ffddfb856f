// Print preview: loads the record by Id and fills the report laid out by the page.
(async function () {
    var report = document.getElementById('Report');
    var names = JSON.parse(document.getElementById('ReportNames').textContent);
    var record = await (await fetch('/api/test-room-report/records/' + report.dataset.id)).json();

    function text(field, value) {
        if (field === 'testTypeId') return names[value] || '';
        if (field === 'testingBases') return (value || []).map(function (id) { return names[id] || id; }).join(', ');
        if (/Date$/.test(field)) return value ? value.substring(0, 10) : '';
        return value || '';
    }

    document.getElementById('ReportTypeName').textContent = record.reportType ? record.reportType.name : '';
    report.querySelectorAll('[data-field]').forEach(function (cell) {
        var field = cell.dataset.field.charAt(0).toLowerCase() + cell.dataset.field.slice(1);
        cell.textContent = text(field, record[field]);
    });
    var lines = document.querySelector('#ReportLines tbody');
    (record.details || []).forEach(function (line, index) {
        var row = lines.insertRow();
        row.insertCell().textContent = index + 1;
        row.insertCell().textContent = line.sampleNo || '';
    });
    document.getElementById('PrintButton').addEventListener('click', function () { window.print(); });
})();
