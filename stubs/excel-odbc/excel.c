/* Stand-in for the Microsoft Excel ODBC driver: reads the sheet named by Dbq= (tab-separated text,
   first line the column names) and answers SELECT * FROM [Sheet1$] with its rows as text. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>

typedef struct Handle {
	SQLSMALLINT type;
	struct Handle *dbc;
	char path[1024];
	char state[6], message[1200];
	char **cells;               /* the names, then the rows, ncol to a row */
	int ncol, nrow, row;
} Handle;

static SQLRETURN fail(Handle *h, const char *state, const char *message, const char *what)
{
	snprintf(h->state, sizeof h->state, "%s", state);
	snprintf(h->message, sizeof h->message, "[Excel stand-in] %s%s", message, what);
	return SQL_ERROR;
}

static SQLRETURN text(const char *s, SQLPOINTER out, SQLLEN max, void *len, int len_is_small)
{
	size_t n = strlen(s);
	if (len) { if (len_is_small) *(SQLSMALLINT *)len = n; else *(SQLLEN *)len = n; }
	if (out && max > 0) snprintf(out, max, "%s", s);
	return out && (SQLLEN)n >= max ? SQL_SUCCESS_WITH_INFO : SQL_SUCCESS;
}

static void clear(Handle *h)
{
	if (h->cells) for (int i = 0; i < h->ncol * (h->nrow + 1); i++) free(h->cells[i]);
	free(h->cells);
	h->cells = NULL;
	h->ncol = h->nrow = h->row = 0;
}

static SQLRETURN load(Handle *h)
{
	FILE *f = fopen(h->dbc->path, "r");
	char line[4096];
	if (!f) return fail(h, "HY000", "cannot open ", h->dbc->path);
	clear(h);
	for (int r = 0; fgets(line, sizeof line, f); r++) {
		line[strcspn(line, "\r\n")] = 0;
		if (r == 0) for (char *p = line; p; p = strchr(p, '\t')) { p += *p == '\t'; h->ncol++; }
		else if (!*line) continue;
		h->cells = realloc(h->cells, sizeof(char *) * h->ncol * (h->nrow + 2));
		char *p = line;
		for (int c = 0; c < h->ncol; c++) {
			size_t n = strcspn(p, "\t");
			h->cells[h->ncol * (r ? h->nrow + 1 : 0) + c] = strndup(p, n);
			p += n + (p[n] == '\t');
		}
		if (r) h->nrow++;
	}
	fclose(f);
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
	Handle *h = calloc(1, sizeof *h);
	h->type = type;
	if (type == SQL_HANDLE_STMT) h->dbc = input;
	*output = h;
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE handle)
{
	clear(handle);
	free(handle);
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT stmt, SQLUSMALLINT option)
{
	if (option == SQL_DROP) return SQLFreeHandle(SQL_HANDLE_STMT, stmt);
	if (option == SQL_CLOSE) clear(stmt);
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV env, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC dbc, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT stmt, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLDisconnect(SQLHDBC dbc) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLMoreResults(SQLHSTMT stmt) { return SQL_NO_DATA; }
SQLRETURN SQL_API SQLRowCount(SQLHSTMT stmt, SQLLEN *count) { *count = -1; return SQL_SUCCESS; }
SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT stmt, SQLSMALLINT *count) { *count = ((Handle *)stmt)->ncol; return SQL_SUCCESS; }

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC dbc, SQLHWND window, SQLCHAR *in, SQLSMALLINT inlength, SQLCHAR *out,
	SQLSMALLINT outmax, SQLSMALLINT *outlength, SQLUSMALLINT completion)
{
	Handle *h = dbc;
	char s[2048];
	snprintf(s, sizeof s, "%.*s", inlength == SQL_NTS ? (int)strlen((char *)in) : inlength, (char *)in);
	for (char *k = strtok(s, ";"); k; k = strtok(NULL, ";")) {
		k += strspn(k, " ");
		if (!strncasecmp(k, "Dbq=", 4)) snprintf(h->path, sizeof h->path, "%s", k + 4);
	}
	FILE *f = fopen(h->path, "r");
	if (!f) return fail(h, "HY000", "cannot open ", h->path);
	fclose(f);
	text((char *)in, out, outmax, outlength, 1);
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT stmt, SQLCHAR *sql, SQLINTEGER length)
{
	char q[512];
	snprintf(q, sizeof q, "%.*s", length == SQL_NTS ? (int)strlen((char *)sql) : length, (char *)sql);
	if (strcasecmp(q, "SELECT * FROM [Sheet1$]")) return fail(stmt, "42000", "only SELECT * FROM [Sheet1$] is answered: ", q);
	return load(stmt);
}

SQLRETURN SQL_API SQLColAttribute(SQLHSTMT stmt, SQLUSMALLINT column, SQLUSMALLINT field, SQLPOINTER chars, SQLSMALLINT max,
	SQLSMALLINT *length, SQLLEN *number)
{
	Handle *h = stmt;
	switch (field) {
	case SQL_COLUMN_NAME:
		return text(h->cells[column - 1], chars, max, length, 1);
	case SQL_DESC_CONCISE_TYPE:
		*number = SQL_VARCHAR; break;
	case SQL_COLUMN_LENGTH: case SQL_COLUMN_PRECISION:
		*number = 255; break;
	case SQL_COLUMN_NULLABLE:
		*number = SQL_NULLABLE; break;
	default:
		if (number) *number = 0;
		return text("", chars, max, length, 1);
	}
	return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT stmt)
{
	Handle *h = stmt;
	return h->row < h->nrow ? (h->row++, SQL_SUCCESS) : SQL_NO_DATA;
}

SQLRETURN SQL_API SQLGetData(SQLHSTMT stmt, SQLUSMALLINT column, SQLSMALLINT ctype, SQLPOINTER value, SQLLEN max, SQLLEN *length)
{
	Handle *h = stmt;
	const char *s = h->cells[h->ncol * h->row + column - 1];
	if (ctype != SQL_C_WCHAR) return text(s, value, max, length, 0);
	size_t n = strlen(s);
	SQLWCHAR *w = value;
	for (size_t i = 0; i < n && (SQLLEN)(i + 1) * 2 < max; i++) w[i] = (unsigned char)s[i], w[i + 1] = 0;
	if (max >= 2) w[(SQLLEN)n * 2 < max ? n : max / 2 - 1] = 0;
	if (length) *length = n * 2;
	return (SQLLEN)n * 2 < max ? SQL_SUCCESS : SQL_SUCCESS_WITH_INFO;
}

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLCHAR *state, SQLINTEGER *native,
	SQLCHAR *message, SQLSMALLINT max, SQLSMALLINT *length)
{
	Handle *h = handle;
	if (record != 1 || !h->state[0]) return SQL_NO_DATA;
	if (state) memcpy(state, h->state, 6);
	if (native) *native = 0;
	return text(h->message, message, max, length, 1);
}
