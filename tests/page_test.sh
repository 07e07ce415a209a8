#!/bin/bash
# Job 1: the index page through its host, started as the README starts it and stopped after.
cd "$(dirname "$0")/.." || exit 1
PAGE=http://127.0.0.1:8080/aindex.aspx
fail( ) { echo "page_test: $1" >&2; exit 1; }
has( ) { grep -qiF -- "$2" <<<"$1"; }
line( ) { grep -qixF -- "$2" <<<"$1"; }

./start.sh >/dev/null; rc=$?
[ $rc -ne 2 ] || fail "the host already runs: ./start.sh stop first"
trap './start.sh stop >/dev/null' EXIT
[ $rc -eq 0 ] || fail "./start.sh failed"
url="$(sqlite3 site/site.db "SELECT ParValor FROM Parametros WHERE ParNombre = 'UrlDelSitio' ORDER BY ParId DESC LIMIT 1")"
[ -n "$url" ] || fail "no UrlDelSitio row"

page="$(curl -si "$PAGE" | tr -d '\r')"
has "$page" "HTTP/1.1 200" || fail "no 200: $page"
line "$page" "Content-type: text/html; charset=UTF-8" || fail "no Content-type header"
has "$page" "$url" || fail "the site's URL not filled in"
! has "$page" "%%" || fail "tags left in the page"
cookie="$(grep -io '^Set-Cookie: GX_SESSION_ID=[^;]*' <<<"$page" | cut -d' ' -f2)"
[ -n "$cookie" ] || fail "no GX_SESSION_ID cookie on a first visit"

again="$(curl -si -b "$cookie" -H 'X-Requested-With: XMLHttpRequest' "$PAGE" | tr -d '\r')"
has "$again" "$url" || fail "no page for an Ajax request"
! has "$again" "charset=UTF-8" || fail "Content-type header on an Ajax request"
! has "$again" "GX_SESSION_ID" || fail "GX_SESSION_ID issued again"
echo "page_test: ok"
